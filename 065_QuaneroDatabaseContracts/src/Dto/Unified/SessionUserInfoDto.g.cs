#pragma warning disable 0219, 0162

using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using Realms.Weaving;
using Realms.Schema;
using Realms.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Dynamic;
using System.Reflection;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using PropertyChanged;

namespace Quanero.Database.Contracts.Dto.Unified
{
    #pragma warning disable CS0649

    #pragma warning disable PCL0001

    [Generated]
    [Woven(typeof(Quanero.Database.Contracts.Dto.Unified.SessionUserInfoDto.SessionUserInfoDtoObjectHelper))]
    [Preserve(AllMembers = true)]
    public class SessionUserInfoDto : IEmbeddedObject
    {
        [Obfuscation]
        public static ObjectSchema RealmSchema;
        private ISessionUserInfoDtoAccessor _accessor;
        [DoNotNotify]
        public string UserId
        {
            get
            {
                return this.Accessor.UserId;
            }

            set
            {
                this.Accessor.UserId = value;
            }
        }

        [DoNotNotify]
        public string GlobalCustomerId
        {
            get
            {
                return this.Accessor.GlobalCustomerId;
            }

            set
            {
                this.Accessor.GlobalCustomerId = value;
            }
        }

        [DoNotNotify]
        public string GlobalUserId
        {
            get
            {
                return this.Accessor.GlobalUserId;
            }

            set
            {
                this.Accessor.GlobalUserId = value;
            }
        }

        [DoNotNotify]
        public string UniqueUserId
        {
            get
            {
                return this.Accessor.UniqueUserId;
            }

            set
            {
                this.Accessor.UniqueUserId = value;
            }
        }

        [DoNotNotify]
        public string Email
        {
            get
            {
                return this.Accessor.Email;
            }

            set
            {
                this.Accessor.Email = value;
            }
        }

        [DoNotNotify]
        public string Name
        {
            get
            {
                return this.Accessor.Name;
            }

            set
            {
                this.Accessor.Name = value;
            }
        }

        [DoNotNotify]
        public string Auth0UserId
        {
            get
            {
                return this.Accessor.Auth0UserId;
            }

            set
            {
                this.Accessor.Auth0UserId = value;
            }
        }

        [DoNotNotify]
        public string Auth0OrganizationId
        {
            get
            {
                return this.Accessor.Auth0OrganizationId;
            }

            set
            {
                this.Accessor.Auth0OrganizationId = value;
            }
        }

        [DoNotNotify]
        public string CompanyName
        {
            get
            {
                return this.Accessor.CompanyName;
            }

            set
            {
                this.Accessor.CompanyName = value;
            }
        }

        [DoNotNotify]
        public bool IsTrialCompany
        {
            get
            {
                return this.Accessor.IsTrialCompany;
            }

            set
            {
                this.Accessor.IsTrialCompany = value;
            }
        }

        [DoNotNotify]
        public string RoleName
        {
            get
            {
                return this.Accessor.RoleName;
            }

            set
            {
                this.Accessor.RoleName = value;
            }
        }

        [DoNotNotify]
        public string RawProfile
        {
            get
            {
                return this.Accessor.RawProfile;
            }

            set
            {
                this.Accessor.RawProfile = value;
            }
        }


        /// <summary>
        /// Parameterless constructor is needed by deserialization methods.
        /// </summary>
        public SessionUserInfoDto()
        {
        }

        /// <summary>
        /// Mapping from domain to Realm entity.
        /// </summary>
        public SessionUserInfoDto(Quanero.Database.Contracts.Models.Unified.UserInfo userInfo)
        {
            UserId = userInfo.UserId;
            GlobalCustomerId = userInfo.GlobalCustomerId;
            GlobalUserId = userInfo.GlobalUserId;
            Email = userInfo.Email;
            Name = userInfo.Name;
            Auth0UserId = userInfo.Auth0UserId;
            Auth0OrganizationId = userInfo.Auth0OrganizationId;
            CompanyName = userInfo.CompanyName;
            IsTrialCompany = userInfo.IsTrialCompany;
            RoleName = userInfo.RoleName ?? string.Empty;
            UniqueUserId = userInfo.UniqueUserId ?? string.Empty;
            RawProfile = userInfo.RawProfile;
        }

        /// <summary>
        /// Convert back to the domain model.
        /// </summary>
        public Quanero.Database.Contracts.Models.Unified.UserInfo ToDomain()
        {
            return new Quanero.Database.Contracts.Models.Unified.UserInfo
            {
                UserId = this.UserId,
                GlobalCustomerId = this.GlobalCustomerId,
                GlobalUserId = this.GlobalUserId,
                UniqueUserId = this.UniqueUserId,
                Email = this.Email,
                Name = this.Name,
                Auth0UserId = this.Auth0UserId,
                Auth0OrganizationId = this.Auth0OrganizationId,
                CompanyName = this.CompanyName,
                IsTrialCompany = this.IsTrialCompany,
                RoleName = this.RoleName,
                RawProfile = this.RawProfile,
            };
        }
        [Preserve]
        static SessionUserInfoDto()
        {
            var schemaBuilder = new ObjectSchema.Builder("SessionUserInfoDto", ObjectSchema.ObjectType.EmbeddedObject);
            schemaBuilder.Add(Property.Primitive("UserId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "UserId"));
            schemaBuilder.Add(Property.Primitive("GlobalCustomerId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "GlobalCustomerId"));
            schemaBuilder.Add(Property.Primitive("GlobalUserId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "GlobalUserId"));
            schemaBuilder.Add(Property.Primitive("UniqueUserId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "UniqueUserId"));
            schemaBuilder.Add(Property.Primitive("Email", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Email"));
            schemaBuilder.Add(Property.Primitive("Name", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Name"));
            schemaBuilder.Add(Property.Primitive("Auth0UserId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Auth0UserId"));
            schemaBuilder.Add(Property.Primitive("Auth0OrganizationId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Auth0OrganizationId"));
            schemaBuilder.Add(Property.Primitive("CompanyName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "CompanyName"));
            schemaBuilder.Add(Property.Primitive("IsTrialCompany", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsTrialCompany"));
            schemaBuilder.Add(Property.Primitive("RoleName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "RoleName"));
            schemaBuilder.Add(Property.Primitive("RawProfile", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "RawProfile"));
            RealmSchema = schemaBuilder.Build();

            RealmObjectSerializer.Register(new SessionUserInfoDtoSerializer());
        }

        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        private ISessionUserInfoDtoAccessor Accessor => _accessor ?? (_accessor = new SessionUserInfoDtoUnmanagedAccessor(typeof(SessionUserInfoDto)));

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
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var newAccessor = (ISessionUserInfoDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;
            _accessor = newAccessor;


            if (helper != null && oldAccessor != null)
            {
                newAccessor.UserId = oldAccessor.UserId;
                newAccessor.GlobalCustomerId = oldAccessor.GlobalCustomerId;
                newAccessor.GlobalUserId = oldAccessor.GlobalUserId;
                newAccessor.UniqueUserId = oldAccessor.UniqueUserId;
                newAccessor.Email = oldAccessor.Email;
                newAccessor.Name = oldAccessor.Name;
                newAccessor.Auth0UserId = oldAccessor.Auth0UserId;
                newAccessor.Auth0OrganizationId = oldAccessor.Auth0OrganizationId;
                newAccessor.CompanyName = oldAccessor.CompanyName;
                if (!skipDefaults || oldAccessor.IsTrialCompany != default(bool))
                {
                    newAccessor.IsTrialCompany = oldAccessor.IsTrialCompany;
                }
                newAccessor.RoleName = oldAccessor.RoleName;
                newAccessor.RawProfile = oldAccessor.RawProfile;
            }

            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        private event PropertyChangedEventHandler _propertyChanged;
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
        public static explicit operator SessionUserInfoDto(RealmValue val)
        {
            return val.Type == RealmValueType.Null ? null : (SessionUserInfoDto)val.AsRealmObject<SessionUserInfoDto>();
        }

        public static implicit operator RealmValue(SessionUserInfoDto val)
        {
            return val == null ? RealmValue.Null : RealmValue.Object(val);
        }

        public static implicit operator QueryArgument(SessionUserInfoDto val)
        {
            return (RealmValue)val;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo()
        {
            return Accessor.GetTypeInfo(this);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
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

            if (!(obj is IRealmObjectBase rlmObj))
            {
                return false;
            }

            return Accessor.Equals(rlmObj.Accessor);
        }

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
        private class SessionUserInfoDtoObjectHelper : IRealmObjectHelper
        {
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                throw new InvalidOperationException("This method should not be called for source generated classes.");
            }

            public ManagedAccessor CreateAccessor() => new SessionUserInfoDtoManagedAccessor();

            public IRealmObjectBase CreateInstance() => new SessionUserInfoDto();

            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                value = RealmValue.Null;
                return false;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SessionUserInfoDtoManagedAccessor : ManagedAccessor, ISessionUserInfoDtoAccessor
        {
            public string UserId
            {
                get => (string)GetValue("UserId");
                set => SetValue("UserId", value);
            }

            public string GlobalCustomerId
            {
                get => (string)GetValue("GlobalCustomerId");
                set => SetValue("GlobalCustomerId", value);
            }

            public string GlobalUserId
            {
                get => (string)GetValue("GlobalUserId");
                set => SetValue("GlobalUserId", value);
            }

            public string UniqueUserId
            {
                get => (string)GetValue("UniqueUserId");
                set => SetValue("UniqueUserId", value);
            }

            public string Email
            {
                get => (string)GetValue("Email");
                set => SetValue("Email", value);
            }

            public string Name
            {
                get => (string)GetValue("Name");
                set => SetValue("Name", value);
            }

            public string Auth0UserId
            {
                get => (string)GetValue("Auth0UserId");
                set => SetValue("Auth0UserId", value);
            }

            public string Auth0OrganizationId
            {
                get => (string)GetValue("Auth0OrganizationId");
                set => SetValue("Auth0OrganizationId", value);
            }

            public string CompanyName
            {
                get => (string)GetValue("CompanyName");
                set => SetValue("CompanyName", value);
            }

            public bool IsTrialCompany
            {
                get => (bool)GetValue("IsTrialCompany");
                set => SetValue("IsTrialCompany", value);
            }

            public string RoleName
            {
                get => (string)GetValue("RoleName");
                set => SetValue("RoleName", value);
            }

            public string RawProfile
            {
                get => (string)GetValue("RawProfile");
                set => SetValue("RawProfile", value);
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SessionUserInfoDtoUnmanagedAccessor : UnmanagedAccessor, ISessionUserInfoDtoAccessor
        {
            public override ObjectSchema ObjectSchema => RealmSchema;

            private string _userId = string.Empty;
            public string UserId
            {
                get => _userId;
                set
                {
                    _userId = value;
                    RaisePropertyChanged("UserId");
                }
            }

            private string _globalCustomerId = string.Empty;
            public string GlobalCustomerId
            {
                get => _globalCustomerId;
                set
                {
                    _globalCustomerId = value;
                    RaisePropertyChanged("GlobalCustomerId");
                }
            }

            private string _globalUserId = string.Empty;
            public string GlobalUserId
            {
                get => _globalUserId;
                set
                {
                    _globalUserId = value;
                    RaisePropertyChanged("GlobalUserId");
                }
            }

            private string _uniqueUserId = string.Empty;
            public string UniqueUserId
            {
                get => _uniqueUserId;
                set
                {
                    _uniqueUserId = value;
                    RaisePropertyChanged("UniqueUserId");
                }
            }

            private string _email = string.Empty;
            public string Email
            {
                get => _email;
                set
                {
                    _email = value;
                    RaisePropertyChanged("Email");
                }
            }

            private string _name = string.Empty;
            public string Name
            {
                get => _name;
                set
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }

            private string _auth0UserId = string.Empty;
            public string Auth0UserId
            {
                get => _auth0UserId;
                set
                {
                    _auth0UserId = value;
                    RaisePropertyChanged("Auth0UserId");
                }
            }

            private string _auth0OrganizationId = string.Empty;
            public string Auth0OrganizationId
            {
                get => _auth0OrganizationId;
                set
                {
                    _auth0OrganizationId = value;
                    RaisePropertyChanged("Auth0OrganizationId");
                }
            }

            private string _companyName = string.Empty;
            public string CompanyName
            {
                get => _companyName;
                set
                {
                    _companyName = value;
                    RaisePropertyChanged("CompanyName");
                }
            }

            private bool _isTrialCompany;
            public bool IsTrialCompany
            {
                get => _isTrialCompany;
                set
                {
                    _isTrialCompany = value;
                    RaisePropertyChanged("IsTrialCompany");
                }
            }

            private string _roleName = string.Empty;
            public string RoleName
            {
                get => _roleName;
                set
                {
                    _roleName = value;
                    RaisePropertyChanged("RoleName");
                }
            }

            private string _rawProfile = string.Empty;
            public string RawProfile
            {
                get => _rawProfile;
                set
                {
                    _rawProfile = value;
                    RaisePropertyChanged("RawProfile");
                }
            }

            public SessionUserInfoDtoUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            public override RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "UserId" => _userId,
                    "GlobalCustomerId" => _globalCustomerId,
                    "GlobalUserId" => _globalUserId,
                    "UniqueUserId" => _uniqueUserId,
                    "Email" => _email,
                    "Name" => _name,
                    "Auth0UserId" => _auth0UserId,
                    "Auth0OrganizationId" => _auth0OrganizationId,
                    "CompanyName" => _companyName,
                    "IsTrialCompany" => _isTrialCompany,
                    "RoleName" => _roleName,
                    "RawProfile" => _rawProfile,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "UserId":
                        UserId = (string)val;
                        break;
                    case "GlobalCustomerId":
                        GlobalCustomerId = (string)val;
                        break;
                    case "GlobalUserId":
                        GlobalUserId = (string)val;
                        break;
                    case "UniqueUserId":
                        UniqueUserId = (string)val;
                        break;
                    case "Email":
                        Email = (string)val;
                        break;
                    case "Name":
                        Name = (string)val;
                        break;
                    case "Auth0UserId":
                        Auth0UserId = (string)val;
                        break;
                    case "Auth0OrganizationId":
                        Auth0OrganizationId = (string)val;
                        break;
                    case "CompanyName":
                        CompanyName = (string)val;
                        break;
                    case "IsTrialCompany":
                        IsTrialCompany = (bool)val;
                        break;
                    case "RoleName":
                        RoleName = (string)val;
                        break;
                    case "RawProfile":
                        RawProfile = (string)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                throw new InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");
            }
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
        private class SessionUserInfoDtoSerializer : RealmObjectSerializerBase<SessionUserInfoDto>
        {
            public override string SchemaName => nameof(SessionUserInfoDto);

            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, SessionUserInfoDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, nameof(UserId), value.UserId);
                WriteValue(context, args, nameof(GlobalCustomerId), value.GlobalCustomerId);
                WriteValue(context, args, nameof(GlobalUserId), value.GlobalUserId);
                WriteValue(context, args, nameof(UniqueUserId), value.UniqueUserId);
                WriteValue(context, args, nameof(Email), value.Email);
                WriteValue(context, args, nameof(Name), value.Name);
                WriteValue(context, args, nameof(Auth0UserId), value.Auth0UserId);
                WriteValue(context, args, nameof(Auth0OrganizationId), value.Auth0OrganizationId);
                WriteValue(context, args, nameof(CompanyName), value.CompanyName);
                WriteValue(context, args, nameof(IsTrialCompany), value.IsTrialCompany);
                WriteValue(context, args, nameof(RoleName), value.RoleName);
                WriteValue(context, args, nameof(RawProfile), value.RawProfile);
                context.Writer.WriteEndDocument();

            }

            protected override SessionUserInfoDto CreateInstance() => new SessionUserInfoDto();

            protected override void ReadValue(SessionUserInfoDto instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case nameof(UserId):
                        instance.UserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(GlobalCustomerId):
                        instance.GlobalCustomerId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(GlobalUserId):
                        instance.GlobalUserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(UniqueUserId):
                        instance.UniqueUserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(Email):
                        instance.Email = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(Name):
                        instance.Name = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(Auth0UserId):
                        instance.Auth0UserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(Auth0OrganizationId):
                        instance.Auth0OrganizationId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(CompanyName):
                        instance.CompanyName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(IsTrialCompany):
                        instance.IsTrialCompany = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case nameof(RoleName):
                        instance.RoleName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(RawProfile):
                        instance.RawProfile = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            protected override void ReadArrayElement(SessionUserInfoDto instance, string name, BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(SessionUserInfoDto instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        internal interface ISessionUserInfoDtoAccessor : IRealmAccessor
        {
             string UserId { get; set; }
             string GlobalCustomerId { get; set; }
             string GlobalUserId { get; set; }
             string UniqueUserId { get; set; }
             string Email { get; set; }
             string Name { get; set; }
             string Auth0UserId { get; set; }
             string Auth0OrganizationId { get; set; }
             string CompanyName { get; set; }
             bool IsTrialCompany { get; set; }
             string RoleName { get; set; }
             string RawProfile { get; set; }
        }
    }
}
