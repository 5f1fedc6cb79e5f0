/*
 * Defines a stored record with a string primary key, a bool flag and a string version, and holds
 * every value in a swappable accessor. A fresh instance lazily gets an unmanaged accessor that
 * keeps values in plain fields and raises its own change callbacks. When Realm attaches the
 * object, SetManagedAccessor swaps in the managed accessor, which reads and writes the database by
 * schema property name, after copying the unmanaged values across. The static constructor builds
 * the schema and registers the BSON serializer once per process, before any instance exists.
 * PropertyChanged subscriptions are forwarded to whichever accessor is current and re-established
 * after the swap.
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
using MongoDB.Bson.Serialization.Serializers;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
namespace Quanero.Database.Contracts.Dto.Unified
{
	/// <summary>
	/// The stored schema name is "AppDeprecatedBlockedStates"; the Woven attribute points Realm at
	/// the nested helper, which creates instances and managed accessors.
	/// </summary>
	[MapTo("AppDeprecatedBlockedStates")]
	[Generated]
	[Woven(typeof(AppDeprecatedBlockedStateDtoObjectHelper))]
	[Preserve(AllMembers = true)]
	public class AppDeprecatedBlockedStateDto : IRealmObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, IReflectableType
	{
		/// <summary>
		/// Set once by the static constructor; the unmanaged accessor returns it as its
		/// ObjectSchema, so detached objects report the same schema as stored ones.
		/// </summary>
		[Obfuscation]
		public static ObjectSchema RealmSchema;

		/// <summary>
		/// Null until Accessor is first read, then replaced by SetManagedAccessor when the object
		/// becomes managed.
		/// </summary>
		private IAppDeprecatedBlockedStateDtoAccessor _accessor;

		/// <summary>
		/// Primary key stored as "id"; on a managed object the setter goes through SetValueUnique,
		/// because SetValue rejects "id". Change events come from the accessor, not from these
		/// setters.
		/// </summary>
		[PrimaryKey]
		[MapTo("id")]
		[DoNotNotify]
		public string Id
		{
			get
			{
				return this.Accessor.Id;
			}
			set
			{
				this.Accessor.Id = value;
			}
		}

		/// <summary>
		/// Stored as "appDeprecatedAndBlocked"; it is false until set, and SetManagedAccessor may
		/// skip copying it when it is false.
		/// </summary>
		[MapTo("appDeprecatedAndBlocked")]
		[DoNotNotify]
		public bool AppDeprecatedAndBlocked
		{
			get
			{
				return this.Accessor.AppDeprecatedAndBlocked;
			}
			set
			{
				this.Accessor.AppDeprecatedAndBlocked = value;
			}
		}

		/// <summary>
		/// Stored as the non-nullable string "blockedAtAppVersion"; an unmanaged object starts with
		/// an empty string rather than null.
		/// </summary>
		[MapTo("blockedAtAppVersion")]
		[DoNotNotify]
		public string BlockedAtAppVersion
		{
			get
			{
				return this.Accessor.BlockedAtAppVersion;
			}
			set
			{
				this.Accessor.BlockedAtAppVersion = value;
			}
		}

		[Preserve]
		static AppDeprecatedBlockedStateDto()
		{
			// The property names given here ("id", "appDeprecatedAndBlocked",
			// "blockedAtAppVersion") must match the strings used by both accessors and the
			// serializer, or lookups throw MissingMemberException. Both strings are declared
			// non-nullable.
			ObjectSchema.Builder builder = new ObjectSchema.Builder("AppDeprecatedBlockedStates", ObjectSchema.ObjectType.RealmObject);
			builder.Add(Property.Primitive("id", RealmValueType.String, isPrimaryKey: true, indexType: IndexType.None, isNullable: false, managedName: "Id"));
			builder.Add(Property.Primitive("appDeprecatedAndBlocked", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "AppDeprecatedAndBlocked"));
			builder.Add(Property.Primitive("blockedAtAppVersion", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "BlockedAtAppVersion"));
			RealmSchema = builder.Build();
			// Registration lets RealmObjectSerializer convert this type to and from BSON through
			// the nested serializer.
			RealmObjectSerializer.Register(new AppDeprecatedBlockedStateDtoSerializer());
		}

		IRealmAccessor IRealmObjectBase.Accessor => this.Accessor;

		/// <summary>
		/// Creates the unmanaged accessor on first use, so a newly constructed object can hold
		/// values before it is added to a realm.
		/// </summary>
		private IAppDeprecatedBlockedStateDtoAccessor Accessor
		{
			get
			{
				if (this._accessor == null)
				{
					this._accessor = new AppDeprecatedBlockedStateDtoUnmanagedAccessor(typeof(AppDeprecatedBlockedStateDto));
				}
				return this._accessor;
			}
		}

		[IgnoreDataMember]
		[XmlIgnore]
		public bool IsManaged => this.Accessor.IsManaged;

		[IgnoreDataMember]
		[XmlIgnore]
		public bool IsValid => this.Accessor.IsValid;

		[IgnoreDataMember]
		[XmlIgnore]
		public bool IsFrozen => this.Accessor.IsFrozen;

		[IgnoreDataMember]
		[XmlIgnore]
		public Realm Realm => this.Accessor.Realm;

		[IgnoreDataMember]
		[XmlIgnore]
		public ObjectSchema ObjectSchema => this.Accessor.ObjectSchema;

		[IgnoreDataMember]
		[XmlIgnore]
		public DynamicObjectApi DynamicApi => this.Accessor.DynamicApi;

		[IgnoreDataMember]
		[XmlIgnore]
		public int BacklinksCount => this.Accessor.BacklinksCount;

		/// <summary>
		/// Swaps to the managed accessor and, when a helper and a previous unmanaged accessor
		/// exist, copies the old values across. Id and BlockedAtAppVersion are always copied. The
		/// flag is skipped only when skipDefaults is true and the flag is false. For example, with
		/// skipDefaults true and a false flag, the managed object keeps its stored value. With a
		/// null helper nothing is copied.
		/// </summary>
		void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
		{
			IAppDeprecatedBlockedStateDtoAccessor accessor = (IAppDeprecatedBlockedStateDtoAccessor)managedAccessor;
			IAppDeprecatedBlockedStateDtoAccessor unmanagedAccessor = this._accessor;
			this._accessor = accessor;
			if (helper != null && unmanagedAccessor != null)
			{
				accessor.Id = unmanagedAccessor.Id;
				if (!skipDefaults || unmanagedAccessor.AppDeprecatedAndBlocked)
				{
					accessor.AppDeprecatedAndBlocked = unmanagedAccessor.AppDeprecatedAndBlocked;
				}
				accessor.BlockedAtAppVersion = unmanagedAccessor.BlockedAtAppVersion;
			}
			// Existing subscribers were attached to the unmanaged accessor, so the subscription is
			// renewed on the new managed one.
			if (this._propertyChanged != null)
			{
				SubscribeForNotifications();
			}
		}

		private event PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Subscribes to the accessor only when the first handler is added, and unsubscribes when
		/// the last one is removed, so at most one accessor subscription is live.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (this._propertyChanged == null)
				{
					SubscribeForNotifications();
				}
				this._propertyChanged += value;
			}
			remove
			{
				this._propertyChanged -= value;
				if (this._propertyChanged == null)
				{
					UnsubscribeFromNotifications();
				}
			}
		}

		/// <summary>
		/// Passed to the accessor as its callback; it does nothing while there are no handlers.
		/// </summary>
		private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void SubscribeForNotifications()
		{
			this.Accessor.SubscribeForNotifications(RaisePropertyChanged);
		}

		private void UnsubscribeFromNotifications()
		{
			this.Accessor.UnsubscribeFromNotifications();
		}

		/// <summary>
		/// A Null RealmValue converts to a null reference; any other value is read as an object of
		/// this type.
		/// </summary>
		public static explicit operator AppDeprecatedBlockedStateDto(RealmValue val)
		{
			if (val.Type != RealmValueType.Null)
			{
				return val.AsRealmObject<AppDeprecatedBlockedStateDto>();
			}
			return null;
		}

		/// <summary>
		/// Null becomes RealmValue.Null, so the explicit conversion back yields null again.
		/// </summary>
		public static implicit operator RealmValue(AppDeprecatedBlockedStateDto val)
		{
			if (val != null)
			{
				return RealmValue.Object(val);
			}
			return RealmValue.Null;
		}

		/// <summary>
		/// Query arguments are built by first converting to RealmValue, so a null object becomes a
		/// Null argument.
		/// </summary>
		public static implicit operator QueryArgument(AppDeprecatedBlockedStateDto val)
		{
			return (QueryArgument)(RealmValue)val;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public TypeInfo GetTypeInfo()
		{
			return this.Accessor.GetTypeInfo(this);
		}

		/// <summary>
		/// A comparison with InvalidObject is true only when this object is no longer valid; any
		/// other realm object is compared by accessor, and non-realm objects are never equal.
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
			if (obj is InvalidObject)
			{
				return !IsValid;
			}
			if (!(obj is IRealmObjectBase realmObjectBase))
			{
				return false;
			}
			return Accessor.Equals(realmObjectBase.Accessor);
		}

		/// <summary>
		/// Unmanaged objects use reference identity; managed ones delegate to the accessor, in line
		/// with Equals comparing accessors.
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

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Preserve(AllMembers = true)]
		private class AppDeprecatedBlockedStateDtoObjectHelper : IRealmObjectHelper
		{
			/// <summary>
			/// Always throws; attaching this type goes through
			/// ISettableManagedAccessor.SetManagedAccessor instead.
			/// </summary>
			public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
			{
				throw new InvalidOperationException("This method should not be called for source generated classes.");
			}

			public ManagedAccessor CreateAccessor()
			{
				return new AppDeprecatedBlockedStateDtoManagedAccessor();
			}

			public IRealmObjectBase CreateInstance()
			{
				return new AppDeprecatedBlockedStateDto();
			}

			/// <summary>
			/// Always succeeds, because every object of this type has the string Id as its primary
			/// key.
			/// </summary>
			public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
			{
				value = ((IAppDeprecatedBlockedStateDtoAccessor)instance.Accessor).Id;
				return true;
			}
		}

		/// <summary>
		/// Reads and writes the database by schema property name; the primary key is written only
		/// through SetValueUnique.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Preserve(AllMembers = true)]
		private class AppDeprecatedBlockedStateDtoManagedAccessor : ManagedAccessor, IAppDeprecatedBlockedStateDtoAccessor, IRealmAccessor
		{
			public string Id
			{
				get
				{
					return (string)GetValue("id");
				}
				set
				{
					SetValueUnique("id", value);
				}
			}

			public bool AppDeprecatedAndBlocked
			{
				get
				{
					return (bool)GetValue("appDeprecatedAndBlocked");
				}
				set
				{
					SetValue("appDeprecatedAndBlocked", value);
				}
			}

			public string BlockedAtAppVersion
			{
				get
				{
					return (string)GetValue("blockedAtAppVersion");
				}
				set
				{
					SetValue("blockedAtAppVersion", value);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Preserve(AllMembers = true)]
		private class AppDeprecatedBlockedStateDtoUnmanagedAccessor : UnmanagedAccessor, IAppDeprecatedBlockedStateDtoAccessor, IRealmAccessor
		{
			/// <summary>
			/// Defaults to false, the same value the managed copy step treats as skippable.
			/// </summary>
			private bool _appDeprecatedAndBlocked;

			public override ObjectSchema ObjectSchema => RealmSchema;

			public string Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
					RaisePropertyChanged("Id");
				}
			}

			public bool AppDeprecatedAndBlocked
			{
				get
				{
					return _appDeprecatedAndBlocked;
				}
				set
				{
					_appDeprecatedAndBlocked = value;
					RaisePropertyChanged("AppDeprecatedAndBlocked");
				}
			}

			public string BlockedAtAppVersion
			{
				get
				{
					return _blockedAtAppVersion;
				}
				set
				{
					_blockedAtAppVersion = value;
					RaisePropertyChanged("BlockedAtAppVersion");
				}
			}

			/// <summary>
			/// Both strings start empty, never null, to match the non-nullable schema entries.
			/// </summary>
			private string _id = string.Empty;

			private string _blockedAtAppVersion = string.Empty;

			public AppDeprecatedBlockedStateDtoUnmanagedAccessor(Type objectType)
				: base(objectType)
			{
			}

			/// <summary>
			/// Maps each schema name to its field; any other name throws rather than returning a
			/// default.
			/// </summary>
			public override RealmValue GetValue(string propertyName)
			{
				return propertyName switch
				{
					"id" => _id, 
					"appDeprecatedAndBlocked" => _appDeprecatedAndBlocked, 
					"blockedAtAppVersion" => _blockedAtAppVersion, 
					_ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName), 
				};
			}

			public override void SetValue(string propertyName, RealmValue val)
			{
				switch (propertyName)
				{
				// The primary key must be set through SetValueUnique, so generic SetValue calls
				// cannot change it.
				case "id":
					throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
				case "appDeprecatedAndBlocked":
					AppDeprecatedAndBlocked = (bool)val;
					break;
				case "blockedAtAppVersion":
					BlockedAtAppVersion = (string)val;
					break;
				default:
					throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
				}
			}

			/// <summary>
			/// Accepts only "id"; any other name throws, so unique-setting stays limited to the
			/// primary key.
			/// </summary>
			public override void SetValueUnique(string propertyName, RealmValue val)
			{
				if (!(propertyName == "id"))
				{
					throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
				}
				Id = (string)val;
			}

			/// <summary>
			/// The schema has no list, set or dictionary properties, so each collection getter
			/// always throws.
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

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Preserve(AllMembers = true)]
		private class AppDeprecatedBlockedStateDtoSerializer : RealmObjectSerializerBase<AppDeprecatedBlockedStateDto>
		{
			public override string SchemaName => "AppDeprecatedBlockedStates";

			/// <summary>
			/// Writes one BSON document with the three fields in schema order, using the stored
			/// names.
			/// </summary>
			protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, AppDeprecatedBlockedStateDto value)
			{
				context.Writer.WriteStartDocument();
				WriteValue(context, args, "id", value.Id);
				WriteValue(context, args, "appDeprecatedAndBlocked", value.AppDeprecatedAndBlocked);
				WriteValue(context, args, "blockedAtAppVersion", value.BlockedAtAppVersion);
				context.Writer.WriteEndDocument();
			}

			protected override AppDeprecatedBlockedStateDto CreateInstance()
			{
				return new AppDeprecatedBlockedStateDto();
			}

			/// <summary>
			/// Fields are matched by stored name; any unknown field is skipped, so extra data in a
			/// document does not break reading.
			/// </summary>
			protected override void ReadValue(AppDeprecatedBlockedStateDto instance, string name, BsonDeserializationContext context)
			{
				switch (name)
				{
				case "id":
					instance.Id = BsonSerializer.LookupSerializer<string>().Deserialize(context);
					break;
				case "appDeprecatedAndBlocked":
					instance.AppDeprecatedAndBlocked = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
					break;
				case "blockedAtAppVersion":
					instance.BlockedAtAppVersion = BsonSerializer.LookupSerializer<string>().Deserialize(context);
					break;
				default:
					context.Reader.SkipValue();
					break;
				}
			}

			/// <summary>
			/// Empty because the type has no array or embedded-document fields to fill.
			/// </summary>
			protected override void ReadArrayElement(AppDeprecatedBlockedStateDto instance, string name, BsonDeserializationContext context)
			{
			}

			protected override void ReadDocumentField(AppDeprecatedBlockedStateDto instance, string name, string fieldName, BsonDeserializationContext context)
			{
			}
		}

		/// <summary>
		/// Shared by the managed and unmanaged accessors, so the public properties work the same
		/// before and after the object is stored.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Preserve(AllMembers = true)]
		internal interface IAppDeprecatedBlockedStateDtoAccessor : IRealmAccessor
		{
			string Id { get; set; }

			bool AppDeprecatedAndBlocked { get; set; }

			string BlockedAtAppVersion { get; set; }
		}
	}
}
