using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;
using Realms.Exceptions;
using Realms.Schema;
using Realms.Weaving;
using Realms.Serialization;
using MongoDB.Bson.Serialization;

namespace Quanero.Database.Contracts.Dto.Unified
{
	/// <summary>
	/// Realm object stored under the schema name FontActivationRecords; every state-bearing member
	/// reads or writes through the accessor rather than holding a field of its own.
	/// </summary>
	[Realms.GeneratedAttribute]
	[Realms.PreserveAttribute(AllMembers = true)]
	[Realms.WovenAttribute(typeof(FontActivationRecordDtoObjectHelper))]
	[MapTo("FontActivationRecords")]
	public class FontActivationRecordDto : IRealmObject, INotifyPropertyChanged, IReflectableType
	{
		#region IRealmObject implementation

		/// <summary>
		/// Null until first use; the Accessor property then fills it with an unmanaged accessor,
		/// and SetManagedAccessor replaces it when the object becomes managed.
		/// </summary>
		private IFontActivationRecordDtoAccessor _accessor;

		/// <summary>
		/// Schema built once by the static constructor; the unmanaged accessor returns it from its
		/// ObjectSchema, so an unmanaged instance reports the same shape as a managed one.
		/// </summary>
		[System.Reflection.ObfuscationAttribute(Exclude=true)]
		public static ObjectSchema RealmSchema;

		IRealmAccessor IRealmObjectBase.Accessor => Accessor;

		/// <summary>
		/// Created lazily, so an instance that has never been touched has no accessor yet.
		/// SetManagedAccessor then sees a null old accessor and copies nothing.
		/// </summary>
		private IFontActivationRecordDtoAccessor Accessor => _accessor ?? (_accessor = new FontActivationRecordDtoUnmanagedAccessor(typeof(FontActivationRecordDto)));

		/// <summary>
		/// These state properties are excluded from data-contract and XML serialization and only
		/// report what the current accessor says.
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

		/// <summary>
		/// DoNotNotify keeps the PropertyChanged weaver from adding its own change raising here.
		/// Change events come instead from the accessor subscription set up in the PropertyChanged
		/// add accessor.
		/// </summary>
		[DoNotNotify]
		[PrimaryKey]
		public string ActivationId
		{ 
			get => Accessor.ActivationId; 
			set => Accessor.ActivationId = value; 
		}

		[DoNotNotify]
		public string UserId
		{ 
			get => Accessor.UserId; 
			set => Accessor.UserId = value; 
		}

		[DoNotNotify]
		public string Md5
		{ 
			get => Accessor.Md5; 
			set => Accessor.Md5 = value; 
		}

		[DoNotNotify]
		public string Path
		{ 
			get => Accessor.Path; 
			set => Accessor.Path = value; 
		}

		[DoNotNotify]
		public string PsName
		{ 
			get => Accessor.PsName; 
			set => Accessor.PsName = value; 
		}

		[DoNotNotify]
		public string Source
		{ 
			get => Accessor.Source; 
			set => Accessor.Source = value; 
		}

		[DoNotNotify]
		public string Provider
		{ 
			get => Accessor.Provider; 
			set => Accessor.Provider = value; 
		}

		[DoNotNotify]
		public string Scope
		{ 
			get => Accessor.Scope; 
			set => Accessor.Scope = value; 
		}

		[DoNotNotify]
		public string Method
		{ 
			get => Accessor.Method; 
			set => Accessor.Method = value; 
		}

		[DoNotNotify]
		public string State
		{ 
			get => Accessor.State; 
			set => Accessor.State = value; 
		}

		[DoNotNotify]
		public string TargetActivationState
		{ 
			get => Accessor.TargetActivationState; 
			set => Accessor.TargetActivationState = value; 
		}

		[DoNotNotify]
		public string ActivationType
		{ 
			get => Accessor.ActivationType; 
			set => Accessor.ActivationType = value; 
		}

		[DoNotNotify]
		public DateTimeOffset VerifiedStateTime
		{ 
			get => Accessor.VerifiedStateTime; 
			set => Accessor.VerifiedStateTime = value; 
		}

		[DoNotNotify]
		public string RegistrationHandle
		{ 
			get => Accessor.RegistrationHandle; 
			set => Accessor.RegistrationHandle = value; 
		}

		[DoNotNotify]
		public string OperationStatus
		{ 
			get => Accessor.OperationStatus; 
			set => Accessor.OperationStatus = value; 
		}

		[DoNotNotify]
		public string LockReason
		{ 
			get => Accessor.LockReason; 
			set => Accessor.LockReason = value; 
		}

		[DoNotNotify]
		public DateTimeOffset LastUserActionTime
		{ 
			get => Accessor.LastUserActionTime; 
			set => Accessor.LastUserActionTime = value; 
		}

		[DoNotNotify]
		public string ErrorCode
		{ 
			get => Accessor.ErrorCode; 
			set => Accessor.ErrorCode = value; 
		}

		[DoNotNotify]
		public string PathLower
		{ 
			get => Accessor.PathLower; 
			set => Accessor.PathLower = value; 
		}

		[DoNotNotify]
		public string CorrelationId
		{ 
			get => Accessor.CorrelationId; 
			set => Accessor.CorrelationId = value; 
		}
		
		/// <summary>
		/// Get-only, so callers fill or clear this dictionary in place. The instance returned
		/// changes when the accessor is swapped, so a reference taken before the object is managed
		/// points at the old in-memory dictionary.
		/// </summary>
		public IDictionary<string, string> ActivationContext => Accessor.ActivationContext;

		/// <summary>
		/// Backing delegate for PropertyChanged; its null state decides whether the accessor is
		/// subscribed.
		/// </summary>
		private event PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// The accessor subscription is tied to whether any handler exists. For example, adding two
		/// handlers subscribes once, and removing both unsubscribes once.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Subscribe before adding the handler, and only for the first handler, so the accessor
			// is never subscribed twice.
			add
			{
				if (_propertyChanged == null)
				{
					SubscribeForNotifications();
				}
				_propertyChanged += value;
			}
			// Unsubscribe only after the last handler is gone, so the remaining handlers keep
			// receiving events.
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
		/// Callback handed to the accessor; it forwards the property name the accessor reports. The
		/// CallerMemberName default only applies when it is called without an argument.
		/// </summary>
		private void RaisePropertyChanged([CallerMemberName] string propertyName = "") => _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		/// <summary>
		/// Passes this object's raiser to whichever accessor is current, which is why
		/// SetManagedAccessor has to subscribe again after a swap.
		/// </summary>
		private void SubscribeForNotifications() => Accessor.SubscribeForNotifications(RaisePropertyChanged);

		private void UnsubscribeFromNotifications() => Accessor.UnsubscribeFromNotifications();

		/// <summary>
		/// Called when the object is bound to a managed accessor. It installs the new accessor
		/// first and then, if an in-memory accessor existed, copies every scalar and the dictionary
		/// into it. Finally it moves any active notification subscription over to the new accessor.
		/// </summary>
		void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
		{
			var newAccessor = (IFontActivationRecordDtoAccessor)managedAccessor;
			var oldAccessor = _accessor;
			_accessor = newAccessor;

			// No copy happens without a helper or without an earlier accessor. A null old accessor
			// means no property was ever read or set, so there is nothing to carry over.
			if (helper != null && oldAccessor != null)
			{
				// Copy standalone values to the accessor so that we transfer all property values
				if (!skipDefaults)
				{
					// Unless defaults are skipped, the managed dictionary is emptied first so that
					// its entries end up matching the in-memory ones rather than being merged with
					// them.
					newAccessor.ActivationContext.Clear();
				}
				
				// The primary key goes through the accessor property, which on the managed side
				// calls SetValueUnique; the other scalars go through SetValue.
				newAccessor.ActivationId = oldAccessor.ActivationId;
				newAccessor.UserId = oldAccessor.UserId;
				newAccessor.Md5 = oldAccessor.Md5;
				newAccessor.Path = oldAccessor.Path;
				newAccessor.PsName = oldAccessor.PsName;
				newAccessor.Source = oldAccessor.Source;
				newAccessor.Provider = oldAccessor.Provider;
				newAccessor.Scope = oldAccessor.Scope;
				newAccessor.Method = oldAccessor.Method;
				newAccessor.State = oldAccessor.State;
				newAccessor.TargetActivationState = oldAccessor.TargetActivationState;
				newAccessor.ActivationType = oldAccessor.ActivationType;
				newAccessor.VerifiedStateTime = oldAccessor.VerifiedStateTime;
				newAccessor.RegistrationHandle = oldAccessor.RegistrationHandle;
				newAccessor.OperationStatus = oldAccessor.OperationStatus;
				newAccessor.LockReason = oldAccessor.LockReason;
				newAccessor.LastUserActionTime = oldAccessor.LastUserActionTime;
				newAccessor.ErrorCode = oldAccessor.ErrorCode;
				newAccessor.PathLower = oldAccessor.PathLower;
				newAccessor.CorrelationId = oldAccessor.CorrelationId;
				
				// Copies the in-memory dictionary entries into the managed dictionary, passing
				// along the update and skipDefaults flags.
				Realms.CollectionExtensions.PopulateCollection(oldAccessor.ActivationContext, newAccessor.ActivationContext, update, skipDefaults);
			}

			// Handlers attached while unmanaged were subscribed on the old accessor, so they are
			// subscribed again on the new one.
			if (_propertyChanged != null)
			{
				SubscribeForNotifications();
			}
		}

		/// <summary>
		/// A RealmValue of type Null gives a null reference. Any other value is read as an object
		/// of this type.
		/// </summary>
		public static explicit operator FontActivationRecordDto(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<FontActivationRecordDto>();

		/// <summary>
		/// A null reference becomes RealmValue.Null rather than an object value, which keeps the
		/// two operators inverse for null.
		/// </summary>
		public static implicit operator RealmValue(FontActivationRecordDto val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);

		/// <summary>
		/// Lets an instance be used directly as a query argument, going through the RealmValue
		/// conversion, so null becomes a null argument.
		/// </summary>
		public static implicit operator QueryArgument(FontActivationRecordDto val) => (RealmValue)val;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

		/// <summary>
		/// Equality is decided by the accessors. Two distinct wrappers over the same stored record
		/// can be equal, while two unmanaged instances are equal only if their accessors say so.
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

			// Compared with the InvalidObject marker, this object counts as equal exactly when it
			// is no longer valid.
			if (obj is InvalidObject)
			{
				return !IsValid;
			}

			// Anything that is not a Realm object, such as a plain string, is never equal.
			if (!(obj is IRealmObjectBase irob))
			{
				return false;
			}

			return Accessor.Equals(irob.Accessor);
		}

		/// <summary>
		/// The hash differs between states. An unmanaged instance uses its reference hash, and a
		/// managed one uses the accessor's hash, so the value changes once the object is added to a
		/// realm. An instance kept in a hash-based collection across that change may no longer be
		/// found.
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
		/// The text comes entirely from the current accessor, so it can differ before and after the
		/// object is managed.
		/// </summary>
		public override string ToString() => Accessor.ToString();

		/// <summary>
		/// Runs once per process before first use of the type. It fixes the property order and
		/// types shared by the schema, the accessors and the serializer, then registers the
		/// serializer.
		/// </summary>
		[Realms.PreserveAttribute]
		static FontActivationRecordDto()
		{
			var objectSchemaBuilder = new ObjectSchema.Builder("FontActivationRecords", ObjectSchema.ObjectType.RealmObject);
			// ActivationId is the only property passed true for the primary-key flag. The other
			// primitives are added the same way with string or date types.
			objectSchemaBuilder.Add(Property.Primitive("ActivationId", RealmValueType.String, true, IndexType.None, false, "ActivationId"));
			objectSchemaBuilder.Add(Property.Primitive("UserId", RealmValueType.String, false, IndexType.None, false, "UserId"));
			objectSchemaBuilder.Add(Property.Primitive("Md5", RealmValueType.String, false, IndexType.None, false, "Md5"));
			objectSchemaBuilder.Add(Property.Primitive("Path", RealmValueType.String, false, IndexType.None, false, "Path"));
			objectSchemaBuilder.Add(Property.Primitive("PsName", RealmValueType.String, false, IndexType.None, false, "PsName"));
			objectSchemaBuilder.Add(Property.Primitive("Source", RealmValueType.String, false, IndexType.None, false, "Source"));
			objectSchemaBuilder.Add(Property.Primitive("Provider", RealmValueType.String, false, IndexType.None, false, "Provider"));
			objectSchemaBuilder.Add(Property.Primitive("Scope", RealmValueType.String, false, IndexType.None, false, "Scope"));
			objectSchemaBuilder.Add(Property.Primitive("Method", RealmValueType.String, false, IndexType.None, false, "Method"));
			objectSchemaBuilder.Add(Property.Primitive("State", RealmValueType.String, false, IndexType.None, false, "State"));
			objectSchemaBuilder.Add(Property.Primitive("TargetActivationState", RealmValueType.String, false, IndexType.None, false, "TargetActivationState"));
			objectSchemaBuilder.Add(Property.Primitive("ActivationType", RealmValueType.String, false, IndexType.None, false, "ActivationType"));
			// The two time fields are stored with the Date type, matching the DateTimeOffset
			// properties.
			objectSchemaBuilder.Add(Property.Primitive("VerifiedStateTime", RealmValueType.Date, false, IndexType.None, false, "VerifiedStateTime"));
			objectSchemaBuilder.Add(Property.Primitive("RegistrationHandle", RealmValueType.String, false, IndexType.None, false, "RegistrationHandle"));
			objectSchemaBuilder.Add(Property.Primitive("OperationStatus", RealmValueType.String, false, IndexType.None, false, "OperationStatus"));
			objectSchemaBuilder.Add(Property.Primitive("LockReason", RealmValueType.String, false, IndexType.None, false, "LockReason"));
			objectSchemaBuilder.Add(Property.Primitive("LastUserActionTime", RealmValueType.Date, false, IndexType.None, false, "LastUserActionTime"));
			objectSchemaBuilder.Add(Property.Primitive("ErrorCode", RealmValueType.String, false, IndexType.None, false, "ErrorCode"));
			objectSchemaBuilder.Add(Property.Primitive("PathLower", RealmValueType.String, false, IndexType.None, false, "PathLower"));
			objectSchemaBuilder.Add(Property.Primitive("CorrelationId", RealmValueType.String, false, IndexType.None, false, "CorrelationId"));
			// ActivationContext is the only collection in the schema: a dictionary with string
			// values, read through GetDictionaryValue rather than GetValue.
			objectSchemaBuilder.Add(Property.PrimitiveDictionary("ActivationContext", RealmValueType.String, false, "ActivationContext"));
			// Build freezes the 20 primitive properties and the one dictionary into the shared
			// schema used by the unmanaged accessor.
			RealmSchema = objectSchemaBuilder.Build();

			// Registering here ties the BSON serializer to the type's first use, so it is in place
			// before any instance is serialized.
			RealmObjectSerializer.Register(new FontActivationRecordDtoSerializer());
		}

		/// <summary>
		/// Parameterless construction is kept private; the object helper and the serializer use it
		/// to create empty instances.
		/// </summary>
		private FontActivationRecordDto()
		{
		}
		
		/// <summary>
		/// Hooks Realm uses to create instances and managed accessors for this type and to read the
		/// primary key.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Realms.PreserveAttribute(AllMembers = true)]
		private class FontActivationRecordDtoObjectHelper : IRealmObjectHelper
		{
			/// <summary>
			/// Throws on any call; values are moved into a managed accessor by SetManagedAccessor
			/// instead.
			/// </summary>
			public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");

			public ManagedAccessor CreateAccessor() => new FontActivationRecordDtoManagedAccessor();

			public IRealmObjectBase CreateInstance() => new FontActivationRecordDto();

			/// <summary>
			/// Always reports a primary key and returns the current ActivationId, which is null if
			/// it was never set.
			/// </summary>
			public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
			{
				value = ((IFontActivationRecordDtoAccessor)instance.Accessor).ActivationId;
				return true;
			}
		}

		/// <summary>
		/// Reads and writes go straight to the stored object by property name. The setters raise no
		/// events themselves; change events come through the notification subscription.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[Realms.PreserveAttribute(AllMembers = true)]
		private class FontActivationRecordDtoManagedAccessor : Realms.ManagedAccessor, IFontActivationRecordDtoAccessor
		{
			/// <summary>
			/// The primary key is written with SetValueUnique, while every other property here uses
			/// SetValue.
			/// </summary>
			public string ActivationId
			{
				get => (string)GetValue("ActivationId");
				set => SetValueUnique("ActivationId", value);
			}

			public string UserId
			{
				get => (string)GetValue("UserId");
				set => SetValue("UserId", value);
			}

			public string Md5
			{
				get => (string)GetValue("Md5");
				set => SetValue("Md5", value);
			}

			public string Path
			{
				get => (string)GetValue("Path");
				set => SetValue("Path", value);
			}

			public string PsName
			{
				get => (string)GetValue("PsName");
				set => SetValue("PsName", value);
			}

			public string Source
			{
				get => (string)GetValue("Source");
				set => SetValue("Source", value);
			}

			public string Provider
			{
				get => (string)GetValue("Provider");
				set => SetValue("Provider", value);
			}

			public string Scope
			{
				get => (string)GetValue("Scope");
				set => SetValue("Scope", value);
			}

			public string Method
			{
				get => (string)GetValue("Method");
				set => SetValue("Method", value);
			}

			public string State
			{
				get => (string)GetValue("State");
				set => SetValue("State", value);
			}

			public string TargetActivationState
			{
				get => (string)GetValue("TargetActivationState");
				set => SetValue("TargetActivationState", value);
			}

			public string ActivationType
			{
				get => (string)GetValue("ActivationType");
				set => SetValue("ActivationType", value);
			}

			public DateTimeOffset VerifiedStateTime
			{
				get => (DateTimeOffset)GetValue("VerifiedStateTime");
				set => SetValue("VerifiedStateTime", value);
			}

			public string RegistrationHandle
			{
				get => (string)GetValue("RegistrationHandle");
				set => SetValue("RegistrationHandle", value);
			}

			public string OperationStatus
			{
				get => (string)GetValue("OperationStatus");
				set => SetValue("OperationStatus", value);
			}

			public string LockReason
			{
				get => (string)GetValue("LockReason");
				set => SetValue("LockReason", value);
			}

			public DateTimeOffset LastUserActionTime
			{
				get => (DateTimeOffset)GetValue("LastUserActionTime");
				set => SetValue("LastUserActionTime", value);
			}

			public string ErrorCode
			{
				get => (string)GetValue("ErrorCode");
				set => SetValue("ErrorCode", value);
			}

			public string PathLower
			{
				get => (string)GetValue("PathLower");
				set => SetValue("PathLower", value);
			}

			public string CorrelationId
			{
				get => (string)GetValue("CorrelationId");
				set => SetValue("CorrelationId", value);
			}
			
			/// <summary>
			/// Caches the dictionary handle after the first lookup so that later reads return the
			/// same live dictionary.
			/// </summary>
			private IDictionary<string, string> _activationContext;
			public IDictionary<string, string> ActivationContext
			{
				get
				{
					if (_activationContext == null)
					{
						_activationContext = GetDictionaryValue<string>("ActivationContext");
					}
					return _activationContext;
				}
			}
		}

		/// <summary>
		/// In-memory storage used before the object is managed. Each setter stores the value and
		/// then raises a change for that property name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Realms.PreserveAttribute(AllMembers = true)]
		private class FontActivationRecordDtoUnmanagedAccessor : Realms.UnmanagedAccessor, IFontActivationRecordDtoAccessor
		{
			public FontActivationRecordDtoUnmanagedAccessor(Type objectType) : base(objectType)
			{
			}

			/// <summary>
			/// Returns the shared static schema, because an unmanaged object has no realm to read a
			/// schema from.
			/// </summary>
			public override ObjectSchema ObjectSchema => FontActivationRecordDto.RealmSchema;

			private string _activationId;
			public string ActivationId
			{
				get => _activationId;
				set
				{
					_activationId = value;
					RaisePropertyChanged("ActivationId");
				}
			}

			private string _userId;
			public string UserId
			{
				get => _userId;
				set
				{
					_userId = value;
					RaisePropertyChanged("UserId");
				}
			}

			private string _md5;
			public string Md5
			{
				get => _md5;
				set
				{
					_md5 = value;
					RaisePropertyChanged("Md5");
				}
			}

			private string _path;
			public string Path
			{
				get => _path;
				set
				{
					_path = value;
					RaisePropertyChanged("Path");
				}
			}

			private string _psName;
			public string PsName
			{
				get => _psName;
				set
				{
					_psName = value;
					RaisePropertyChanged("PsName");
				}
			}

			private string _source;
			public string Source
			{
				get => _source;
				set
				{
					_source = value;
					RaisePropertyChanged("Source");
				}
			}

			/// <summary>
			/// Provider starts as "User", which matches the fallback that
			/// MapProviderFromStoredString uses when parsing fails.
			/// </summary>
			private string _provider = "User";
			public string Provider
			{
				get => _provider;
				set
				{
					_provider = value;
					RaisePropertyChanged("Provider");
				}
			}

			private string _scope;
			public string Scope
			{
				get => _scope;
				set
				{
					_scope = value;
					RaisePropertyChanged("Scope");
				}
			}

			private string _method;
			public string Method
			{
				get => _method;
				set
				{
					_method = value;
					RaisePropertyChanged("Method");
				}
			}

			private string _state;
			public string State
			{
				get => _state;
				set
				{
					_state = value;
					RaisePropertyChanged("State");
				}
			}

			private string _targetActivationState;
			public string TargetActivationState
			{
				get => _targetActivationState;
				set
				{
					_targetActivationState = value;
					RaisePropertyChanged("TargetActivationState");
				}
			}

			private string _activationType;
			public string ActivationType
			{
				get => _activationType;
				set
				{
					_activationType = value;
					RaisePropertyChanged("ActivationType");
				}
			}

			private DateTimeOffset _verifiedStateTime;
			public DateTimeOffset VerifiedStateTime
			{
				get => _verifiedStateTime;
				set
				{
					_verifiedStateTime = value;
					RaisePropertyChanged("VerifiedStateTime");
				}
			}

			private string _registrationHandle;
			public string RegistrationHandle
			{
				get => _registrationHandle;
				set
				{
					_registrationHandle = value;
					RaisePropertyChanged("RegistrationHandle");
				}
			}

			private string _operationStatus;
			public string OperationStatus
			{
				get => _operationStatus;
				set
				{
					_operationStatus = value;
					RaisePropertyChanged("OperationStatus");
				}
			}

			/// <summary>
			/// LockReason starts as "None", which matches the fallback of
			/// MapLockReasonFromStoredString.
			/// </summary>
			private string _lockReason = "None";
			public string LockReason
			{
				get => _lockReason;
				set
				{
					_lockReason = value;
					RaisePropertyChanged("LockReason");
				}
			}

			/// <summary>
			/// Captured when this accessor is created. That is the first property access on the
			/// object, not necessarily the moment it was constructed.
			/// </summary>
			private DateTimeOffset _lastUserActionTime = DateTimeOffset.UtcNow;
			public DateTimeOffset LastUserActionTime
			{
				get => _lastUserActionTime;
				set
				{
					_lastUserActionTime = value;
					RaisePropertyChanged("LastUserActionTime");
				}
			}

			/// <summary>
			/// ErrorCode starts as "None", which matches the fallback of
			/// MapErrorCodeFromStoredString.
			/// </summary>
			private string _errorCode = "None";
			public string ErrorCode
			{
				get => _errorCode;
				set
				{
					_errorCode = value;
					RaisePropertyChanged("ErrorCode");
				}
			}

			private string _pathLower;
			public string PathLower
			{
				get => _pathLower;
				set
				{
					_pathLower = value;
					RaisePropertyChanged("PathLower");
				}
			}

			/// <summary>
			/// CorrelationId starts as an empty string, while other strings such as PathLower start
			/// as null.
			/// </summary>
			private string _correlationId = "";
			public string CorrelationId
			{
				get => _correlationId;
				set
				{
					_correlationId = value;
					RaisePropertyChanged("CorrelationId");
				}
			}
			/// <summary>
			/// Plain in-memory dictionary created with the accessor. SetManagedAccessor copies its
			/// entries into the managed dictionary.
			/// </summary>
			public IDictionary<string, string> ActivationContext { get; } = new Dictionary<string, string>();
			/// <summary>
			/// Name-based read used by the Realm layer. Each name maps to its backing field through
			/// RealmValue's implicit conversions. ActivationContext has no case here because
			/// dictionaries are served by GetDictionaryValue.
			/// </summary>
			public override RealmValue GetValue(string propertyName)
			{
				switch (propertyName)
				{
					case "ActivationId":
						return _activationId;
					case "UserId":
						return _userId;
					case "Md5":
						return _md5;
					case "Path":
						return _path;
					case "PsName":
						return _psName;
					case "Source":
						return _source;
					case "Provider":
						return _provider;
					case "Scope":
						return _scope;
					case "Method":
						return _method;
					case "State":
						return _state;
					case "TargetActivationState":
						return _targetActivationState;
					case "ActivationType":
						return _activationType;
					case "VerifiedStateTime":
						return _verifiedStateTime;
					case "RegistrationHandle":
						return _registrationHandle;
					case "OperationStatus":
						return _operationStatus;
					case "LockReason":
						return _lockReason;
					case "LastUserActionTime":
						return _lastUserActionTime;
					case "ErrorCode":
						return _errorCode;
					case "PathLower":
						return _pathLower;
					case "CorrelationId":
						return _correlationId;
					// Any name not in the schema's scalar list, including ActivationContext,
					// throws MissingMemberException.
					default:
						throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName);
				}
			} 

			/// <summary>
			/// Name-based write that goes through the typed properties, so each successful set also
			/// raises a change event. The casts from RealmValue must match the stored type: string
			/// for text, DateTimeOffset for the two times.
			/// </summary>
			public override void SetValue(string propertyName, RealmValue val) 
			{
				switch (propertyName)
				{
					// The primary key is refused here and has to be written with SetValueUnique.
					case "ActivationId":
						throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
					case "UserId":
						UserId = (string)val;
						return;
					case "Md5":
						Md5 = (string)val;
						return;
					case "Path":
						Path = (string)val;
						return;
					case "PsName":
						PsName = (string)val;
						return;
					case "Source":
						Source = (string)val;
						return;
					case "Provider":
						Provider = (string)val;
						return;
					case "Scope":
						Scope = (string)val;
						return;
					case "Method":
						Method = (string)val;
						return;
					case "State":
						State = (string)val;
						return;
					case "TargetActivationState":
						TargetActivationState = (string)val;
						return;
					case "ActivationType":
						ActivationType = (string)val;
						return;
					case "VerifiedStateTime":
						VerifiedStateTime = (DateTimeOffset)val;
						return;
					case "RegistrationHandle":
						RegistrationHandle = (string)val;
						return;
					case "OperationStatus":
						OperationStatus = (string)val;
						return;
					case "LockReason":
						LockReason = (string)val;
						return;
					case "LastUserActionTime":
						LastUserActionTime = (DateTimeOffset)val;
						return;
					case "ErrorCode":
						ErrorCode = (string)val;
						return;
					case "PathLower":
						PathLower = (string)val;
						return;
					case "CorrelationId":
						CorrelationId = (string)val;
						return;
				}

				// Reached for unknown names and for ActivationContext, which has no settable
				// scalar form.
				throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
			}

			/// <summary>
			/// Only accepts the primary key; any other name throws InvalidOperationException.
			/// </summary>
			public override void SetValueUnique(string propertyName, RealmValue val) 
			{
				switch (propertyName)
				{
					case "ActivationId":
						ActivationId = (string)val;
						return;
					default:
						throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
				}
			}

			/// <summary>
			/// The schema has no list properties, so every lookup throws.
			/// </summary>
			public override IList<T> GetListValue<T>(string propertyName)
			{
				throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);
			}

			/// <summary>
			/// The schema has no set properties, so every lookup throws.
			/// </summary>
			public override ISet<T> GetSetValue<T>(string propertyName)
			{
				throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);
			}

			/// <summary>
			/// Only ActivationContext is served. The cast works when TValue is string; another
			/// TValue fails the cast with InvalidCastException.
			/// </summary>
			public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
			{
				return propertyName switch
				{
					"ActivationContext" => (IDictionary<string, TValue>)ActivationContext,
					_ => throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName),
				};
			}
		}
		
		/// <summary>
		/// BSON serializer for this type. It writes one document with every schema field and reads
		/// fields back by name onto a fresh instance.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[Realms.PreserveAttribute(AllMembers = true)]
		private class FontActivationRecordDtoSerializer : RealmObjectSerializerBase<FontActivationRecordDto>
		{
			public override string SchemaName => "FontActivationRecords";

			/// <summary>
			/// Writes fields in schema order, with the dictionary last. Values are read through the
			/// public properties, so whatever the current accessor holds is what gets written.
			/// </summary>
			protected override void SerializeValue(global::MongoDB.Bson.Serialization.BsonSerializationContext context, global::MongoDB.Bson.Serialization.BsonSerializationArgs args, FontActivationRecordDto value)
			{
				context.Writer.WriteStartDocument();
				WriteValue(context, args, "ActivationId", value.ActivationId);
				WriteValue(context, args, "UserId", value.UserId);
				WriteValue(context, args, "Md5", value.Md5);
				WriteValue(context, args, "Path", value.Path);
				WriteValue(context, args, "PsName", value.PsName);
				WriteValue(context, args, "Source", value.Source);
				WriteValue(context, args, "Provider", value.Provider);
				WriteValue(context, args, "Scope", value.Scope);
				WriteValue(context, args, "Method", value.Method);
				WriteValue(context, args, "State", value.State);
				WriteValue(context, args, "TargetActivationState", value.TargetActivationState);
				WriteValue(context, args, "ActivationType", value.ActivationType);
				WriteValue(context, args, "VerifiedStateTime", value.VerifiedStateTime);
				WriteValue(context, args, "RegistrationHandle", value.RegistrationHandle);
				WriteValue(context, args, "OperationStatus", value.OperationStatus);
				WriteValue(context, args, "LockReason", value.LockReason);
				WriteValue(context, args, "LastUserActionTime", value.LastUserActionTime);
				WriteValue(context, args, "ErrorCode", value.ErrorCode);
				WriteValue(context, args, "PathLower", value.PathLower);
				WriteValue(context, args, "CorrelationId", value.CorrelationId);
				WriteDictionary(context, args, "ActivationContext", value.ActivationContext);
				context.Writer.WriteEndDocument();
			}

			/// <summary>
			/// Deserialization starts from the private parameterless constructor. Fields missing
			/// from the document keep the unmanaged defaults, such as Provider "User" and
			/// LockReason "None".
			/// </summary>
			protected override FontActivationRecordDto CreateInstance()
			{
				return new FontActivationRecordDto();
			}

			/// <summary>
			/// Sets each known field through its public property, using the string or
			/// DateTimeOffset BSON serializer that matches the property type. For
			/// ActivationContext, it hands off to the base class's ReadDictionary.
			/// </summary>
			protected override void ReadValue(FontActivationRecordDto instance, string name, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
			{
				switch(name)
				{
					case "ActivationId":
						instance.ActivationId = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "UserId":
						instance.UserId = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Md5":
						instance.Md5 = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Path":
						instance.Path = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "PsName":
						instance.PsName = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Source":
						instance.Source = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Provider":
						instance.Provider = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Scope":
						instance.Scope = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "Method":
						instance.Method = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "State":
						instance.State = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "TargetActivationState":
						instance.TargetActivationState = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "ActivationType":
						instance.ActivationType = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "VerifiedStateTime":
						instance.VerifiedStateTime = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
						break;
					case "RegistrationHandle":
						instance.RegistrationHandle = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "OperationStatus":
						instance.OperationStatus = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "LockReason":
						instance.LockReason = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "LastUserActionTime":
						instance.LastUserActionTime = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
						break;
					case "ErrorCode":
						instance.ErrorCode = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "PathLower":
						instance.PathLower = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "CorrelationId":
						instance.CorrelationId = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
					case "ActivationContext":
						ReadDictionary(instance, name, context);
						break;
					// Unknown field names are skipped, so documents carrying extra fields still
					// load.
					default:
						context.Reader.SkipValue();
						break;
				}
			}
			/// <summary>
			/// No property of this type is an array, so array elements need no handling here.
			/// </summary>
			protected override void ReadArrayElement(FontActivationRecordDto instance, string name, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
			{

			}

			/// <summary>
			/// Each entry of the ActivationContext document is stored under its field name. A
			/// repeated field name overwrites the earlier value, and fields for any other name are
			/// ignored.
			/// </summary>
			protected override void ReadDocumentField(FontActivationRecordDto instance, string name, string fieldName, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
			{
				switch (name)
				{
					case "ActivationContext":
						instance.ActivationContext[fieldName] = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
						break;
				}
			}
		}
		/// <summary>
		/// Contract shared by the managed and unmanaged accessors. It carries one member per schema
		/// property, and only the dictionary is get-only.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[Realms.PreserveAttribute(AllMembers = true)]
		internal interface IFontActivationRecordDtoAccessor : IRealmAccessor
		{
			
			string ActivationId { get; set; }
			string UserId { get; set; }
			string Md5 { get; set; }
			string Path { get; set; }
			string PsName { get; set; }
			string Source { get; set; }
			string Provider { get; set; }
			string Scope { get; set; }
			string Method { get; set; }
			string State { get; set; }
			string TargetActivationState { get; set; }
			string ActivationType { get; set; }
			DateTimeOffset VerifiedStateTime { get; set; }
			string RegistrationHandle { get; set; }
			string OperationStatus { get; set; }
			string LockReason { get; set; }
			DateTimeOffset LastUserActionTime { get; set; }
			string ErrorCode { get; set; }
			string PathLower { get; set; }
			string CorrelationId { get; set; }
			IDictionary<string, string> ActivationContext { get; }
		}
		#endregion
		
		/// <summary>
		/// Builds an unmanaged record from the domain object. Enum values are stored by ToString,
		/// which gives the member name, or a number string for a value with no named member. All
		/// writes go to the in-memory accessor created by the first assignment.
		/// </summary>
		public FontActivationRecordDto(FontActivationRecord data)
		{
			ActivationId = data.ActivationId;
			Md5 = data.FontMd5;
			Path = data.FontPath;
			PsName = data.FontPsName;
			Source = data.Source.ToString();
			Provider = data.Provider.ToString();
			Scope = data.Scope.ToString();
			Method = data.Method.ToString();
			State = data.State.ToString();
			TargetActivationState = data.TargetActivationState.ToString();
			ActivationType = data.ActivationType.ToString();
			VerifiedStateTime = data.VerifiedStateTime;
			RegistrationHandle = data.RegistrationHandle;
			OperationStatus = data.OperationStatus.ToString();
			UserId = data.UserId;
			LockReason = data.LockReason.ToString();
			// A Local time is converted to UTC first, since the DateTimeOffset constructor throws
			// for Kind Local with a zero offset on a machine whose offset is not zero. An
			// Unspecified value is taken as already being UTC and is not shifted.
			LastUserActionTime = new DateTimeOffset(data.LastUserActionTime.Kind == DateTimeKind.Local ? data.LastUserActionTime.ToUniversalTime() : data.LastUserActionTime, TimeSpan.Zero); // make UTC
			ErrorCode = data.ErrorCode.ToString();
			// Derived from FontPath with invariant lowercasing, so "/Fonts/Sans.TTF" becomes
			// "/fonts/sans.ttf" regardless of the current culture. FontPath must not be null here.
			PathLower = data.FontPath.ToLowerInvariant();
			CorrelationId = data.CorrelationId;
			
			// ActivationContext is get-only, so the domain context is copied into the existing
			// in-memory dictionary rather than assigned.
			ActivationContextHelper.CopyInto(ActivationContext, data.ActivationContext);
		}
		
		/// <summary>
		/// Factory form of the domain constructor. The result is unmanaged until it is added to a
		/// realm.
		/// </summary>
		public static FontActivationRecordDto FromDomain(FontActivationRecord data)
		{
			return new FontActivationRecordDto(data);
		}
		
		/// <summary>
		/// Rebuilds the domain record from whichever accessor is current, so it works both before
		/// and after the object is managed. Source, Provider, LockReason and ErrorCode are parsed
		/// leniently with fallbacks, while the other enums are parsed strictly.
		/// </summary>
		public FontActivationRecord ToDomain()
		{
			// Convert strings back to enums
			FontSource source = MapSourceFromStoredString(Source);
			FontProvider provider = MapProviderFromStoredString(Provider);
			// Enum.Parse is case-sensitive. It throws ArgumentException for text that names no
			// member, such as "global" when the member is Global, and ArgumentNullException for
			// null. It also accepts number strings, so a value stored as "7" comes back as 7.
			FontActivationScope scope = Enum.Parse<FontActivationScope>(Scope);
			FontRegistrationMethod method = Enum.Parse<FontRegistrationMethod>(Method);
			FontActivationState state = Enum.Parse<FontActivationState>(State);
			FontActivationState targetActivationState = Enum.Parse<FontActivationState>(TargetActivationState);
			ActivationType activationType = Enum.Parse<ActivationType>(ActivationType);
			FontOperationStatus status = Enum.Parse<FontOperationStatus>(OperationStatus);
			FontActivationLockReason lockReason = MapLockReasonFromStoredString(LockReason);
			FontActivationRequestErrorCode errorCode = MapErrorCodeFromStoredString(ErrorCode);
			
			// Build the domain object
			return new FontActivationRecord(
				ActivationId,
				Md5,
				Path,
				PsName,
				source,
				provider,
				scope,
				method,
				state,
				targetActivationState,
				activationType,
				VerifiedStateTime.UtcDateTime,
				RegistrationHandle,
				status,
				UserId,
				lockReason,
				LastUserActionTime.UtcDateTime,
				errorCode,
				ActivationContextHelper.Create(ActivationContext),
				CorrelationId
			);
		}

		// -----------------------------
		// HELPERS (mapping)
		// -----------------------------

		private static FontSource MapSourceFromStoredString(string stored)
		{
			// Lenient parse with case ignored, so "local" gives FontSource.Local. Null or
			// unmatched text falls back to FontSource.Local, while a number string such as "9"
			// parses to that numeric value.
			if (Enum.TryParse<FontSource>(stored, ignoreCase: true, out var srcEnum))
				return srcEnum;
			return FontSource.Local;
		}

		/// <summary>
		/// Lenient parse with case ignored; null or unmatched text gives FontProvider.User, which
		/// is the same value the unmanaged Provider starts with.
		/// </summary>
		private static FontProvider MapProviderFromStoredString(string stored)
		{
			if (Enum.TryParse<FontProvider>(stored, ignoreCase: true, out var provEnum))
				return provEnum;
			return FontProvider.User; // fallback
		}

		/// <summary>
		/// Lenient parse with case ignored; null or unmatched text gives
		/// FontActivationLockReason.None, which matches the unmanaged default "None".
		/// </summary>
		private static FontActivationLockReason MapLockReasonFromStoredString(string stored)
		{
			if (Enum.TryParse<FontActivationLockReason>(stored, ignoreCase: true, out var reasonEnum))
				return reasonEnum;
			return FontActivationLockReason.None;
		}

		/// <summary>
		/// Lenient parse with case ignored; null or unmatched text gives
		/// FontActivationRequestErrorCode.None, which matches the unmanaged default "None".
		/// </summary>
		private static FontActivationRequestErrorCode MapErrorCodeFromStoredString(string stored)
		{
			if (Enum.TryParse<FontActivationRequestErrorCode>(stored, ignoreCase: true, out var errEnum))
				return errEnum;
			return FontActivationRequestErrorCode.None;
		}
	}
}
