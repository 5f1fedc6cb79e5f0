/*
 * Maps a user record onto a Realm object with twenty-nine primitive properties keyed by
 * GlobalUserId, and converts it to and from BSON. Every public property forwards to the accessor
 * held in _accessor. Before the object joins a realm, that accessor is a UserUnmanagedAccessor
 * keeping plain fields. Afterwards it is a UserManagedAccessor that reads and writes the stored
 * row by property name. SetManagedAccessor performs that swap, copying pending values across and
 * re-attaching any PropertyChanged subscription, and the static constructor builds the schema and
 * registers UserSerializer before any instance exists.
 */
using System.ComponentModel;
using System.Reflection;
using MongoDB.Bson.Serialization.Conventions;
using MongoDB.Bson.Serialization;
using Realms;
using Realms.Helpers;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Collections.Generic;
using Realms.Native;
using System;
using PropertyChanged;
using System.Linq;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.Sharable.Common.RealmModel
{
    #pragma warning disable CS0067, CS0649, IDE1006

    /// <summary>
    /// Realm object class whose data lives entirely in its accessor. UserObjectHelper, named in the
    /// Woven attribute, supplies the accessor factory, the instance factory and the primary-key
    /// lookup the Realm runtime uses for this type. The Preserve attribute with AllMembers keeps
    /// every member from being trimmed, since much of it is reached only by the runtime.
    /// </summary>
    [Realms.GeneratedAttribute, Realms.WovenAttribute(typeof(UserObjectHelper)), Realms.PreserveAttribute(AllMembers = true)]
    public class User : IRealmObject, INotifyPropertyChanged, IReflectableType
    {
        #region Schema

        /// <summary>
        /// Schema shared by all User instances and returned by UserUnmanagedAccessor.ObjectSchema.
        /// The static constructor assigns it before any instance can be created, so instance code
        /// can read it without a null check.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema;

        /// <summary>
        /// Builds the stored layout. Each property is a primitive, non-nullable, unindexed column
        /// whose stored name equals its managed name, and only GlobalUserId is a primary key. These
        /// names must match the strings used by both accessors and by UserSerializer, because all
        /// of them look values up by name and an unmatched name either throws or is skipped.
        /// </summary>
        private static ObjectSchema CreateSchema()
        {
            var schemaBuilder = new Realms.Schema.ObjectSchema.Builder("User", ObjectSchema.ObjectType.RealmObject);
            // GlobalUserId is the only primary key. That is why its managed setter goes through
            // SetValueUnique, why UserUnmanagedAccessor.SetValue refuses it, and why
            // UserObjectHelper reads it as the key.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("GlobalUserId", Realms.RealmValueType.String, isPrimaryKey: true, indexType: Realms.IndexType.None, isNullable: false, managedName: "GlobalUserId"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("GlobalCustomerId", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "GlobalCustomerId"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("Email", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "Email"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("FirstName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "FirstName"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("LastName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "LastName"));
            // Date columns back the DateTimeOffset properties CreatedAt and ModifiedAt; the
            // managed getters cast the stored RealmValue back to DateTimeOffset.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CreatedAt", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "CreatedAt"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("ModifiedAt", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "ModifiedAt"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsActive", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsActive"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("UserProfileImageUrl", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "UserProfileImageUrl"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CsrfToken", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "CsrfToken"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsCompanyTrial", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsCompanyTrial"));
            // Permissions is a single String column; the UserDetail constructor flattens its
            // source into one comma-separated string before it is stored here.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("Permissions", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "Permissions"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("OrganizationName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "OrganizationName"));
            // ExpirationDate and TrialStartDate are String columns, not Date columns, so no
            // parsing or range checking of these values happens anywhere in this class.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("ExpirationDate", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "ExpirationDate"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("TrialStartDate", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "TrialStartDate"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsPrivateFontAllowed", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsPrivateFontAllowed"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsExpired", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsExpired"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("AllowMosaicDTInstall", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "AllowMosaicDTInstall"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("AllowProductionFont", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "AllowProductionFont"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsDivisionEnabled", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsDivisionEnabled"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("DivisionVerbiage", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "DivisionVerbiage"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("ParentCustomerId", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "ParentCustomerId"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CompanyDisplayName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "CompanyDisplayName"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsAuthenticated", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "IsAuthenticated"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("RoleString", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "RoleString"));
            // TrialDaysLeft and CountOfAssociatedOrganization are Int columns backing C# int
            // properties; the managed getters cast the stored RealmValue to int.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("TrialDaysLeft", Realms.RealmValueType.Int, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "TrialDaysLeft"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("ShowSwitchAccountLink", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "ShowSwitchAccountLink"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CountOfAssociatedOrganization", Realms.RealmValueType.Int, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "CountOfAssociatedOrganization"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("SapId", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "SapId"));
            // Build turns the accumulated properties into the ObjectSchema that the static
            // constructor stores in RealmSchema.
            return schemaBuilder.Build();
        }

        #endregion
        /// <summary>
        /// Primary key. Once the object is managed, writes to it go through SetValueUnique rather
        /// than SetValue. DoNotNotify here and on every property below stops the PropertyChanged
        /// library from adding its own notification code, because changes are already reported
        /// through the accessor subscription.
        /// </summary>
        [PrimaryKey, DoNotNotify]
        public string GlobalUserId { get => Accessor.GlobalUserId; set => Accessor.GlobalUserId = value; }

        [DoNotNotify]
        public string GlobalCustomerId { get => Accessor.GlobalCustomerId; set => Accessor.GlobalCustomerId = value; }

        [DoNotNotify]
        public string Email { get => Accessor.Email; set => Accessor.Email = value; }

        [DoNotNotify]
        public string FirstName { get => Accessor.FirstName; set => Accessor.FirstName = value; }

        [DoNotNotify]
        public string LastName { get => Accessor.LastName; set => Accessor.LastName = value; }

        /// <summary>
        /// CreatedAt and ModifiedAt are value types, but SetManagedAccessor copies them
        /// unconditionally even under skipDefaults, unlike the bool and int properties, so a
        /// default DateTimeOffset is written into the row.
        /// </summary>
        [DoNotNotify]
        public DateTimeOffset CreatedAt { get => Accessor.CreatedAt; set => Accessor.CreatedAt = value; }

        [DoNotNotify]
        public DateTimeOffset ModifiedAt { get => Accessor.ModifiedAt; set => Accessor.ModifiedAt = value; }

        [DoNotNotify]
        public bool IsActive { get => Accessor.IsActive; set => Accessor.IsActive = value; }

        [DoNotNotify]
        public string UserProfileImageUrl { get => Accessor.UserProfileImageUrl; set => Accessor.UserProfileImageUrl = value; }

        [DoNotNotify]
        public string CsrfToken { get => Accessor.CsrfToken; set => Accessor.CsrfToken = value; }

        [DoNotNotify]
        public bool IsCompanyTrial { get => Accessor.IsCompanyTrial; set => Accessor.IsCompanyTrial = value; }

        /// <summary>
        /// Holds the comma-joined list built in the UserDetail constructor; nothing in this class
        /// splits it back into entries.
        /// </summary>
        [DoNotNotify]
        public string Permissions { get => Accessor.Permissions; set => Accessor.Permissions = value; }

        [DoNotNotify]
        public string OrganizationName { get => Accessor.OrganizationName; set => Accessor.OrganizationName = value; }

        /// <summary>
        /// A plain string, not a date; comparing it with a time requires parsing it first.
        /// </summary>
        [DoNotNotify]
        public string ExpirationDate { get => Accessor.ExpirationDate; set => Accessor.ExpirationDate = value; }

        [DoNotNotify]
        public string TrialStartDate { get => Accessor.TrialStartDate; set => Accessor.TrialStartDate = value; }

        [DoNotNotify]
        public bool IsPrivateFontAllowed { get => Accessor.IsPrivateFontAllowed; set => Accessor.IsPrivateFontAllowed = value; }

        /// <summary>
        /// Stored as given; nothing in this class derives it from ExpirationDate or TrialDaysLeft.
        /// </summary>
        [DoNotNotify]
        public bool IsExpired { get => Accessor.IsExpired; set => Accessor.IsExpired = value; }

        [DoNotNotify]
        public bool AllowMosaicDTInstall { get => Accessor.AllowMosaicDTInstall; set => Accessor.AllowMosaicDTInstall = value; }

        [DoNotNotify]
        public bool AllowProductionFont { get => Accessor.AllowProductionFont; set => Accessor.AllowProductionFont = value; }

        [DoNotNotify]
        public bool IsDivisionEnabled { get => Accessor.IsDivisionEnabled; set => Accessor.IsDivisionEnabled = value; }

        [DoNotNotify]
        public string DivisionVerbiage { get => Accessor.DivisionVerbiage; set => Accessor.DivisionVerbiage = value; }

        [DoNotNotify]
        public string ParentCustomerId { get => Accessor.ParentCustomerId; set => Accessor.ParentCustomerId = value; }

        [DoNotNotify]
        public string CompanyDisplayName { get => Accessor.CompanyDisplayName; set => Accessor.CompanyDisplayName = value; }

        [DoNotNotify]
        public bool IsAuthenticated { get => Accessor.IsAuthenticated; set => Accessor.IsAuthenticated = value; }

        [DoNotNotify]
        public string RoleString { get => Accessor.RoleString; set => Accessor.RoleString = value; }

        /// <summary>
        /// Int column; under skipDefaults in SetManagedAccessor a value of 0 is not copied into the
        /// realm.
        /// </summary>
        [DoNotNotify]
        public int TrialDaysLeft { get => Accessor.TrialDaysLeft; set => Accessor.TrialDaysLeft = value; }

        [DoNotNotify]
        public bool ShowSwitchAccountLink { get => Accessor.ShowSwitchAccountLink; set => Accessor.ShowSwitchAccountLink = value; }

        [DoNotNotify]
        public int CountOfAssociatedOrganization { get => Accessor.CountOfAssociatedOrganization; set => Accessor.CountOfAssociatedOrganization = value; }

        [DoNotNotify]
        public string SapId { get => Accessor.SapId; set => Accessor.SapId = value; }

        /// <summary>
        /// Builds an unmanaged User from a UserDetail. Each assignment goes through the public
        /// setter into the lazily created UserUnmanagedAccessor, so the values stay in memory until
        /// the object is added to a realm. A null userDetail throws NullReferenceException on the
        /// first read, before any property is set.
        /// </summary>
        public User(UserDetail userDetail)
        {
            // This first setter call is what creates the unmanaged accessor through the Accessor
            // property.
            this.GlobalUserId = userDetail.GlobalUserId;
            this.GlobalCustomerId = userDetail.GlobalCustomerId;
            this.Email = userDetail.Email;
            this.FirstName = userDetail.FirstName;
            this.LastName = userDetail.LastName;
            this.CreatedAt = userDetail.CreatedAt;
            this.ModifiedAt = userDetail.ModifiedAt;
            this.IsActive = userDetail.IsActive;
            this.UserProfileImageUrl = userDetail.UserProfileImageUrl;
            this.CsrfToken = userDetail.CsrfToken;
            this.IsCompanyTrial = userDetail.IsCompanyTrial;
            // The only field transformed on the way in: its entries are joined with commas, so two
            // entries read and write are stored as "read,write", and an empty sequence becomes the
            // empty string.
            this.Permissions = String.Join(",", userDetail.Permissions);
            this.OrganizationName = userDetail.OrganizationName;
            this.ExpirationDate = userDetail.ExpirationDate;
            this.TrialStartDate = userDetail.TrialStartDate;
            this.IsPrivateFontAllowed = userDetail.IsPrivateFontAllowed;
            this.IsExpired = userDetail.IsExpired;
            this.AllowMosaicDTInstall = userDetail.AllowMosaicDTInstall;
            this.AllowProductionFont = userDetail.AllowProductionFont;
            this.IsDivisionEnabled = userDetail.IsDivisionEnabled;
            this.DivisionVerbiage = userDetail.DivisionVerbiage;
            this.ParentCustomerId = userDetail.ParentCustomerId;
            this.CompanyDisplayName = userDetail.CompanyDisplayName;
            this.IsAuthenticated = userDetail.IsAuthenticated;
            this.RoleString = userDetail.RoleString;
            this.TrialDaysLeft = userDetail.TrialDaysLeft;
            this.ShowSwitchAccountLink = userDetail.ShowSwitchAccountLink;
            this.CountOfAssociatedOrganization = userDetail.CountOfAssociatedOrganization;
            this.SapId = userDetail.SapId;
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is read. This
        /// guarantees that RealmSchema is set before any unmanaged accessor reports its schema, and
        /// that UserSerializer is registered with RealmObjectSerializer before any User value can
        /// exist to be converted.
        /// </summary>
        [Realms.PreserveAttribute]
        static User()
        {
            RealmSchema = CreateSchema();
            // The static constructor runs only once per application domain, so exactly one
            // UserSerializer is registered per domain.
            RealmObjectSerializer.Register(new UserSerializer());
        }

        /// <summary>
        /// Parameterless constructor used by UserObjectHelper.CreateInstance and
        /// UserSerializer.CreateInstance. It sets nothing, so the accessor is either created lazily
        /// on first property access or supplied directly by SetManagedAccessor.
        /// </summary>
        private User()
        {
        }

        #region Explicit implementations

        /// <summary>
        /// Exposes the current accessor through the base interface, so the Realm runtime sees the
        /// same accessor that the typed properties use.
        /// </summary>
        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Null until first use. It then holds the unmanaged accessor, or the managed one after
        /// SetManagedAccessor has run.
        /// </summary>
        private IUserAccessor _accessor;
        /// <summary>
        /// Lazy creation: the first property access on a fresh instance creates an unmanaged
        /// accessor for the User type. An instance made managed before anything touches Accessor
        /// never allocates one, and SetManagedAccessor then finds no values to copy.
        /// </summary>
        private IUserAccessor Accessor => _accessor ?? (_accessor = new UserUnmanagedAccessor(typeof(User)));

        /// <summary>
        /// These state properties only forward to the accessor; IgnoreDataMember and XmlIgnore keep
        /// them out of data-contract and XML serialization.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged
        {
            get { return Accessor.IsManaged; }
        }

        [IgnoreDataMember, XmlIgnore]
        public bool IsValid
        {
            // Also consulted by Equals, where an InvalidObject counts as equal to this object only
            // when this object is no longer valid.
            get { return Accessor.IsValid; }
        }

        [IgnoreDataMember, XmlIgnore]
        public bool IsFrozen
        {
            get { return Accessor.IsFrozen; }
        }

        [IgnoreDataMember, XmlIgnore]
        public Realm Realm
        {
            get { return Accessor.Realm; }
        }

        [IgnoreDataMember, XmlIgnore]
        public ObjectSchema ObjectSchema
        {
            get { return Accessor.ObjectSchema; }
        }

        [IgnoreDataMember, XmlIgnore]
        public DynamicObjectApi DynamicApi
        {
            get { return Accessor.DynamicApi; }
        }

        [IgnoreDataMember, XmlIgnore]
        public int BacklinksCount
        {
            get { return Accessor.BacklinksCount; }
        }

        /// <summary>
        /// Called by the Realm runtime when the object is added to a realm. It switches this
        /// instance to the managed accessor and then, if a helper was supplied and the object had
        /// an unmanaged accessor, copies each in-memory value into the managed row.
        /// </summary>
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            // The cast relies on the runtime passing the accessor made by
            // UserObjectHelper.CreateAccessor; any accessor not implementing IUserAccessor throws
            // InvalidCastException here, before the swap.
            var managedWrapper = (IUserAccessor)managedAccessor;
            // The old accessor is captured before the swap so its values can still be read while
            // the new one receives them.
            var source = _accessor;
            _accessor = managedWrapper;
            // No copy happens when helper is null, or when no unmanaged accessor was ever created;
            // in the second case there are no in-memory values to carry over.
            if (helper != null && source != null)
            {
                // The primary key is written first, and the managed setter routes it through
                // SetValueUnique; the remaining properties follow in schema order.
                managedWrapper.GlobalUserId = source.GlobalUserId;
                managedWrapper.GlobalCustomerId = source.GlobalCustomerId;
                managedWrapper.Email = source.Email;
                managedWrapper.FirstName = source.FirstName;
                managedWrapper.LastName = source.LastName;
                managedWrapper.CreatedAt = source.CreatedAt;
                managedWrapper.ModifiedAt = source.ModifiedAt;
                // Under skipDefaults, bool and int properties still at their default are skipped,
                // so the row keeps whatever it already holds; strings and dates are always copied.
                // For example, IsActive false with skipDefaults true writes nothing, while
                // IsActive true writes true either way.
                if (!skipDefaults || source.IsActive != default(bool)) managedWrapper.IsActive = source.IsActive;
                managedWrapper.UserProfileImageUrl = source.UserProfileImageUrl;
                managedWrapper.CsrfToken = source.CsrfToken;
                if (!skipDefaults || source.IsCompanyTrial != default(bool)) managedWrapper.IsCompanyTrial = source.IsCompanyTrial;
                managedWrapper.Permissions = source.Permissions;
                managedWrapper.OrganizationName = source.OrganizationName;
                managedWrapper.ExpirationDate = source.ExpirationDate;
                managedWrapper.TrialStartDate = source.TrialStartDate;
                if (!skipDefaults || source.IsPrivateFontAllowed != default(bool)) managedWrapper.IsPrivateFontAllowed = source.IsPrivateFontAllowed;
                if (!skipDefaults || source.IsExpired != default(bool)) managedWrapper.IsExpired = source.IsExpired;
                if (!skipDefaults || source.AllowMosaicDTInstall != default(bool)) managedWrapper.AllowMosaicDTInstall = source.AllowMosaicDTInstall;
                if (!skipDefaults || source.AllowProductionFont != default(bool)) managedWrapper.AllowProductionFont = source.AllowProductionFont;
                if (!skipDefaults || source.IsDivisionEnabled != default(bool)) managedWrapper.IsDivisionEnabled = source.IsDivisionEnabled;
                managedWrapper.DivisionVerbiage = source.DivisionVerbiage;
                managedWrapper.ParentCustomerId = source.ParentCustomerId;
                managedWrapper.CompanyDisplayName = source.CompanyDisplayName;
                if (!skipDefaults || source.IsAuthenticated != default(bool)) managedWrapper.IsAuthenticated = source.IsAuthenticated;
                managedWrapper.RoleString = source.RoleString;
                // The same rule applies to ints: a TrialDaysLeft of 0 is skipped under
                // skipDefaults, while 14 is written.
                if (!skipDefaults || source.TrialDaysLeft != default(int)) managedWrapper.TrialDaysLeft = source.TrialDaysLeft;
                if (!skipDefaults || source.ShowSwitchAccountLink != default(bool)) managedWrapper.ShowSwitchAccountLink = source.ShowSwitchAccountLink;
                if (!skipDefaults || source.CountOfAssociatedOrganization != default(int)) managedWrapper.CountOfAssociatedOrganization = source.CountOfAssociatedOrganization;
                managedWrapper.SapId = source.SapId;
            }

            // If handlers were attached while the object was unmanaged, the subscription is made
            // again on the new managed accessor so those handlers keep receiving changes.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Backing delegate for PropertyChanged. When it is null there are no handlers, and no
        /// subscription is held on the accessor.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // The first handler subscribes this object to the accessor before being added, so the
            // accessor subscription exists only while at least one handler is attached.
            add
            {
                if (_propertyChanged == null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            // Removing the last handler leaves the delegate null, which drops the accessor
            // subscription.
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
        /// Callback handed to the accessor, which passes the changed property's name;
        /// CallerMemberName only fills the name in when this method is called directly without an
        /// argument.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SubscribeForNotifications()
        {
            // Passes RaisePropertyChanged to whichever accessor is current, managed or unmanaged,
            // so both can report changes by name.
            Accessor.SubscribeForNotifications(RaisePropertyChanged);
        }

        private void UnsubscribeFromNotifications()
        {
            Accessor.UnsubscribeFromNotifications();
        }

        /// <summary>
        /// Hooks the Realm runtime uses for this type: creating managed accessors and blank
        /// instances, and reading the primary key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.PreserveAttribute(AllMembers = true)]
        private class UserObjectHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Copying into the realm is done by SetManagedAccessor instead, so this path always
            /// throws InvalidOperationException.
            /// </summary>
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");

            /// <summary>
            /// Produces the managed accessor that SetManagedAccessor later receives and casts to
            /// IUserAccessor.
            /// </summary>
            public ManagedAccessor CreateAccessor() => new UserManagedAccessor();

            public IRealmObjectBase CreateInstance() => new User();

            /// <summary>
            /// Always reports that a key exists. The value is GlobalUserId, read through the
            /// instance's current accessor and converted to a RealmValue, so it is null on an
            /// unmanaged object whose key was never set.
            /// </summary>
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                value = ((IUserAccessor)instance.Accessor).GlobalUserId;
                return true;
            }
        }

        /// <summary>
        /// A Null RealmValue becomes a null User; any other value is handed to
        /// AsRealmObject&lt;User&gt;.
        /// </summary>
        public static explicit operator User(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<User>();

        /// <summary>
        /// Null maps to RealmValue.Null, so a null User can be stored or used as a query argument;
        /// the QueryArgument conversion below goes through this operator.
        /// </summary>
        public static implicit operator RealmValue(User val) => val == null ? RealmValue.Null : RealmValue.Object(val);
        public static implicit operator QueryArgument(User val) => (RealmValue)val;
        #endregion

        #region IRealmObject implementation

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Checks run in this order. Null is never equal, and the same reference always is. An
        /// InvalidObject is equal exactly when this object is no longer valid. Any object that is
        /// not a Realm object is never equal, and otherwise the two accessors decide.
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

            if (!(obj is IRealmObjectBase realmObj))
            {
                return false;
            }

            // For managed objects this compares accessors, so two different User references can
            // compare equal.
            return Accessor.Equals(realmObj.Accessor);
        }

        /// <summary>
        /// Managed objects hash by accessor, in line with Equals; unmanaged ones use the reference
        /// hash. An instance's hash therefore changes when it becomes managed, and a hash-based
        /// collection that stored it before that change may no longer find it.
        /// </summary>
        public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

        /// <summary>
        /// The text comes from the accessor, so the same object may print differently before and
        /// after it becomes managed.
        /// </summary>
        public override string ToString() => Accessor.ToString();
        #endregion

        /// <summary>
        /// Reads and writes the stored row by property name through ManagedAccessor's GetValue and
        /// SetValue. Each getter casts the returned RealmValue to the property's C# type, so the
        /// string names here must match the schema exactly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.PreserveAttribute(AllMembers = true)]
        private class UserManagedAccessor : ManagedAccessor, IUserAccessor
        {
            public string GlobalUserId
            {
                get { return (string)GetValue("GlobalUserId"); }
                
                // The key goes through SetValueUnique, the counterpart of
                // UserUnmanagedAccessor.SetValue refusing the primary key.
                set { SetValueUnique("GlobalUserId", value); }
            }

            public string GlobalCustomerId
            {
                get { return (string)GetValue("GlobalCustomerId"); }
                
                set { SetValue("GlobalCustomerId", value); }
            }

            public string Email
            {
                get { return (string)GetValue("Email"); }
                
                set { SetValue("Email", value); }
            }

            public string FirstName
            {
                get { return (string)GetValue("FirstName"); }
                
                set { SetValue("FirstName", value); }
            }

            public string LastName
            {
                get { return (string)GetValue("LastName"); }
                
                set { SetValue("LastName", value); }
            }

            public DateTimeOffset CreatedAt
            {
                // Date columns come back as a RealmValue that is cast to DateTimeOffset.
                get { return (DateTimeOffset)GetValue("CreatedAt"); }
                
                set { SetValue("CreatedAt", value); }
            }

            public DateTimeOffset ModifiedAt
            {
                get { return (DateTimeOffset)GetValue("ModifiedAt"); }
                
                set { SetValue("ModifiedAt", value); }
            }

            public bool IsActive
            {
                // Bool columns are non-nullable in the schema, and the RealmValue read here is
                // cast straight to bool.
                get { return (bool)GetValue("IsActive"); }
                
                set { SetValue("IsActive", value); }
            }

            public string UserProfileImageUrl
            {
                get { return (string)GetValue("UserProfileImageUrl"); }
                
                set { SetValue("UserProfileImageUrl", value); }
            }

            public string CsrfToken
            {
                get { return (string)GetValue("CsrfToken"); }
                
                set { SetValue("CsrfToken", value); }
            }

            public bool IsCompanyTrial
            {
                get { return (bool)GetValue("IsCompanyTrial"); }
                
                set { SetValue("IsCompanyTrial", value); }
            }

            public string Permissions
            {
                get { return (string)GetValue("Permissions"); }
                
                set { SetValue("Permissions", value); }
            }

            public string OrganizationName
            {
                get { return (string)GetValue("OrganizationName"); }
                
                set { SetValue("OrganizationName", value); }
            }

            public string ExpirationDate
            {
                get { return (string)GetValue("ExpirationDate"); }
                
                set { SetValue("ExpirationDate", value); }
            }

            public string TrialStartDate
            {
                get { return (string)GetValue("TrialStartDate"); }
                
                set { SetValue("TrialStartDate", value); }
            }

            public bool IsPrivateFontAllowed
            {
                get { return (bool)GetValue("IsPrivateFontAllowed"); }
                
                set { SetValue("IsPrivateFontAllowed", value); }
            }

            public bool IsExpired
            {
                get { return (bool)GetValue("IsExpired"); }
                
                set { SetValue("IsExpired", value); }
            }

            public bool AllowMosaicDTInstall
            {
                get { return (bool)GetValue("AllowMosaicDTInstall"); }
                
                set { SetValue("AllowMosaicDTInstall", value); }
            }

            public bool AllowProductionFont
            {
                get { return (bool)GetValue("AllowProductionFont"); }
                
                set { SetValue("AllowProductionFont", value); }
            }

            public bool IsDivisionEnabled
            {
                get { return (bool)GetValue("IsDivisionEnabled"); }
                
                set { SetValue("IsDivisionEnabled", value); }
            }

            public string DivisionVerbiage
            {
                get { return (string)GetValue("DivisionVerbiage"); }
                
                set { SetValue("DivisionVerbiage", value); }
            }

            public string ParentCustomerId
            {
                get { return (string)GetValue("ParentCustomerId"); }
                
                set { SetValue("ParentCustomerId", value); }
            }

            public string CompanyDisplayName
            {
                get { return (string)GetValue("CompanyDisplayName"); }
                
                set { SetValue("CompanyDisplayName", value); }
            }

            public bool IsAuthenticated
            {
                get { return (bool)GetValue("IsAuthenticated"); }
                
                set { SetValue("IsAuthenticated", value); }
            }

            public string RoleString
            {
                get { return (string)GetValue("RoleString"); }
                
                set { SetValue("RoleString", value); }
            }

            public int TrialDaysLeft
            {
                // Int columns are read back as a RealmValue and cast to int.
                get { return (int)GetValue("TrialDaysLeft"); }
                
                set { SetValue("TrialDaysLeft", value); }
            }

            public bool ShowSwitchAccountLink
            {
                get { return (bool)GetValue("ShowSwitchAccountLink"); }
                
                set { SetValue("ShowSwitchAccountLink", value); }
            }

            public int CountOfAssociatedOrganization
            {
                get { return (int)GetValue("CountOfAssociatedOrganization"); }
                
                set { SetValue("CountOfAssociatedOrganization", value); }
            }

            public string SapId
            {
                get { return (string)GetValue("SapId"); }
                
                set { SetValue("SapId", value); }
            }
        }
        
        /// <summary>
        /// Typed contract shared by the managed and unmanaged accessors. It lets User's properties
        /// and SetManagedAccessor read and write either one the same way, with one property per
        /// schema column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.PreserveAttribute(AllMembers = true)]
        internal interface IUserAccessor : IRealmAccessor
        {
            string GlobalUserId { get; set; }
            string GlobalCustomerId { get; set; }
            string Email { get; set; }
            string FirstName { get; set; }
            string LastName { get; set; }
            DateTimeOffset CreatedAt { get; set; }
            DateTimeOffset ModifiedAt { get; set; }
            bool IsActive { get; set; }
            string UserProfileImageUrl { get; set; }
            string CsrfToken { get; set; }
            bool IsCompanyTrial { get; set; }
            string Permissions { get; set; }
            string OrganizationName { get; set; }
            string ExpirationDate { get; set; }
            string TrialStartDate { get; set; }
            bool IsPrivateFontAllowed { get; set; }
            bool IsExpired { get; set; }
            bool AllowMosaicDTInstall { get; set; }
            bool AllowProductionFont { get; set; }
            bool IsDivisionEnabled { get; set; }
            string DivisionVerbiage { get; set; }
            string ParentCustomerId { get; set; }
            string CompanyDisplayName { get; set; }
            bool IsAuthenticated { get; set; }
            string RoleString { get; set; }
            int TrialDaysLeft { get; set; }
            bool ShowSwitchAccountLink { get; set; }
            int CountOfAssociatedOrganization { get; set; }
            string SapId { get; set; }
        }

        /// <summary>
        /// In-memory storage used before the object is added to a realm. It keeps one private field
        /// per property, with typed setters that raise a change for the property name, and
        /// name-based GetValue and SetValue that dispatch to those fields and setters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.PreserveAttribute(AllMembers = true)]
        private class UserUnmanagedAccessor : UnmanagedAccessor, IUserAccessor
        {
            /// <summary>
            /// Reports the static schema; the static constructor has filled it in before any User,
            /// and therefore any accessor of this type, can exist.
            /// </summary>
            public override ObjectSchema ObjectSchema => RealmSchema;
            public string GlobalUserId
            {
                get { return _globalUserId; }
                // Each setter stores the value and then raises a change for the property name,
                // even when the new value equals the old one; the remaining setters below follow
                // the same pattern.
                set
                {
                    _globalUserId = value;
                    RaisePropertyChanged("GlobalUserId");
                }
            }

            public string GlobalCustomerId
            {
                get { return _globalCustomerId; }
                set
                {
                    _globalCustomerId = value;
                    RaisePropertyChanged("GlobalCustomerId");
                }
            }

            public string Email
            {
                get { return _email; }
                set
                {
                    _email = value;
                    RaisePropertyChanged("Email");
                }
            }

            public string FirstName
            {
                get { return _firstName; }
                set
                {
                    _firstName = value;
                    RaisePropertyChanged("FirstName");
                }
            }

            public string LastName
            {
                get { return _lastName; }
                set
                {
                    _lastName = value;
                    RaisePropertyChanged("LastName");
                }
            }

            public DateTimeOffset CreatedAt
            {
                get { return _createdAt; }
                set
                {
                    _createdAt = value;
                    RaisePropertyChanged("CreatedAt");
                }
            }

            public DateTimeOffset ModifiedAt
            {
                get { return _modifiedAt; }
                set
                {
                    _modifiedAt = value;
                    RaisePropertyChanged("ModifiedAt");
                }
            }

            public bool IsActive
            {
                get { return _isActive; }
                set
                {
                    _isActive = value;
                    RaisePropertyChanged("IsActive");
                }
            }

            public string UserProfileImageUrl
            {
                get { return _userProfileImageUrl; }
                set
                {
                    _userProfileImageUrl = value;
                    RaisePropertyChanged("UserProfileImageUrl");
                }
            }

            public string CsrfToken
            {
                get { return _csrfToken; }
                set
                {
                    _csrfToken = value;
                    RaisePropertyChanged("CsrfToken");
                }
            }

            public bool IsCompanyTrial
            {
                get { return _isCompanyTrial; }
                set
                {
                    _isCompanyTrial = value;
                    RaisePropertyChanged("IsCompanyTrial");
                }
            }

            public string Permissions
            {
                get { return _permissions; }
                set
                {
                    _permissions = value;
                    RaisePropertyChanged("Permissions");
                }
            }

            public string OrganizationName
            {
                get { return _organizationName; }
                set
                {
                    _organizationName = value;
                    RaisePropertyChanged("OrganizationName");
                }
            }

            public string ExpirationDate
            {
                get { return _expirationDate; }
                set
                {
                    _expirationDate = value;
                    RaisePropertyChanged("ExpirationDate");
                }
            }

            public string TrialStartDate
            {
                get { return _trialStartDate; }
                set
                {
                    _trialStartDate = value;
                    RaisePropertyChanged("TrialStartDate");
                }
            }

            public bool IsPrivateFontAllowed
            {
                get { return _isPrivateFontAllowed; }
                set
                {
                    _isPrivateFontAllowed = value;
                    RaisePropertyChanged("IsPrivateFontAllowed");
                }
            }

            public bool IsExpired
            {
                get { return _isExpired; }
                set
                {
                    _isExpired = value;
                    RaisePropertyChanged("IsExpired");
                }
            }

            public bool AllowMosaicDTInstall
            {
                get { return _allowMosaicDTInstall; }
                set
                {
                    _allowMosaicDTInstall = value;
                    RaisePropertyChanged("AllowMosaicDTInstall");
                }
            }

            public bool AllowProductionFont
            {
                get { return _allowProductionFont; }
                set
                {
                    _allowProductionFont = value;
                    RaisePropertyChanged("AllowProductionFont");
                }
            }

            public bool IsDivisionEnabled
            {
                get { return _isDivisionEnabled; }
                set
                {
                    _isDivisionEnabled = value;
                    RaisePropertyChanged("IsDivisionEnabled");
                }
            }

            public string DivisionVerbiage
            {
                get { return _divisionVerbiage; }
                set
                {
                    _divisionVerbiage = value;
                    RaisePropertyChanged("DivisionVerbiage");
                }
            }

            public string ParentCustomerId
            {
                get { return _parentCustomerId; }
                set
                {
                    _parentCustomerId = value;
                    RaisePropertyChanged("ParentCustomerId");
                }
            }

            public string CompanyDisplayName
            {
                get { return _companyDisplayName; }
                set
                {
                    _companyDisplayName = value;
                    RaisePropertyChanged("CompanyDisplayName");
                }
            }

            public bool IsAuthenticated
            {
                get { return _isAuthenticated; }
                set
                {
                    _isAuthenticated = value;
                    RaisePropertyChanged("IsAuthenticated");
                }
            }

            public string RoleString
            {
                get { return _roleString; }
                set
                {
                    _roleString = value;
                    RaisePropertyChanged("RoleString");
                }
            }

            public int TrialDaysLeft
            {
                get { return _trialDaysLeft; }
                set
                {
                    _trialDaysLeft = value;
                    RaisePropertyChanged("TrialDaysLeft");
                }
            }

            public bool ShowSwitchAccountLink
            {
                get { return _showSwitchAccountLink; }
                set
                {
                    _showSwitchAccountLink = value;
                    RaisePropertyChanged("ShowSwitchAccountLink");
                }
            }

            public int CountOfAssociatedOrganization
            {
                get { return _countOfAssociatedOrganization; }
                set
                {
                    _countOfAssociatedOrganization = value;
                    RaisePropertyChanged("CountOfAssociatedOrganization");
                }
            }

            public string SapId
            {
                get { return _sapId; }
                set
                {
                    _sapId = value;
                    RaisePropertyChanged("SapId");
                }
            }

            /// <summary>
            /// Reference fields start null, and value-type fields start at their defaults (false, 0
            /// or the default DateTimeOffset). This is what an unmanaged User reports for any
            /// property not yet set.
            /// </summary>
            private string _globalUserId = null;
            private string _globalCustomerId = null;
            private string _email = null;
            private string _firstName = null;
            private string _lastName = null;
            private DateTimeOffset _createdAt;
            private DateTimeOffset _modifiedAt;
            private bool _isActive;
            private string _userProfileImageUrl = null;
            private string _csrfToken = null;
            private bool _isCompanyTrial;
            private string _permissions = null;
            private string _organizationName = null;
            private string _expirationDate = null;
            private string _trialStartDate = null;
            private bool _isPrivateFontAllowed;
            private bool _isExpired;
            private bool _allowMosaicDTInstall;
            private bool _allowProductionFont;
            private bool _isDivisionEnabled;
            private string _divisionVerbiage = null;
            private string _parentCustomerId = null;
            private string _companyDisplayName = null;
            private bool _isAuthenticated;
            private string _roleString = null;
            private int _trialDaysLeft;
            private bool _showSwitchAccountLink;
            private int _countOfAssociatedOrganization;
            private string _sapId = null;

            /// <summary>
            /// The object type goes to the base class; User's Accessor property passes
            /// typeof(User).
            /// </summary>
            public UserUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Name-based read that switches on the exact, case-sensitive property name and
            /// converts the field to a RealmValue. For example, GetValue("TrialDaysLeft") on a
            /// fresh object returns an int RealmValue of 0.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
            {
                switch (propertyName)
                {
                    case "GlobalUserId":
                        return _globalUserId;
                    case "GlobalCustomerId":
                        return _globalCustomerId;
                    case "Email":
                        return _email;
                    case "FirstName":
                        return _firstName;
                    case "LastName":
                        return _lastName;
                    case "CreatedAt":
                        return _createdAt;
                    case "ModifiedAt":
                        return _modifiedAt;
                    case "IsActive":
                        return _isActive;
                    case "UserProfileImageUrl":
                        return _userProfileImageUrl;
                    case "CsrfToken":
                        return _csrfToken;
                    case "IsCompanyTrial":
                        return _isCompanyTrial;
                    case "Permissions":
                        return _permissions;
                    case "OrganizationName":
                        return _organizationName;
                    case "ExpirationDate":
                        return _expirationDate;
                    case "TrialStartDate":
                        return _trialStartDate;
                    case "IsPrivateFontAllowed":
                        return _isPrivateFontAllowed;
                    case "IsExpired":
                        return _isExpired;
                    case "AllowMosaicDTInstall":
                        return _allowMosaicDTInstall;
                    case "AllowProductionFont":
                        return _allowProductionFont;
                    case "IsDivisionEnabled":
                        return _isDivisionEnabled;
                    case "DivisionVerbiage":
                        return _divisionVerbiage;
                    case "ParentCustomerId":
                        return _parentCustomerId;
                    case "CompanyDisplayName":
                        return _companyDisplayName;
                    case "IsAuthenticated":
                        return _isAuthenticated;
                    case "RoleString":
                        return _roleString;
                    case "TrialDaysLeft":
                        return _trialDaysLeft;
                    case "ShowSwitchAccountLink":
                        return _showSwitchAccountLink;
                    case "CountOfAssociatedOrganization":
                        return _countOfAssociatedOrganization;
                    case "SapId":
                        return _sapId;
                    default:
                        // Any name outside the schema, including one that differs only in letter
                        // case, throws MissingMemberException.
                        throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// Name-based write that casts val to the property's type and assigns it through the
            /// typed setter, so a change is raised exactly as with direct assignment.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "GlobalUserId":
                        // The primary key is rejected here so it can only be set through
                        // SetValueUnique.
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "GlobalCustomerId":
                        GlobalCustomerId = (string)val;
                        break;
                    case "Email":
                        Email = (string)val;
                        break;
                    case "FirstName":
                        FirstName = (string)val;
                        break;
                    case "LastName":
                        LastName = (string)val;
                        break;
                    case "CreatedAt":
                        CreatedAt = (DateTimeOffset)val;
                        break;
                    case "ModifiedAt":
                        ModifiedAt = (DateTimeOffset)val;
                        break;
                    case "IsActive":
                        IsActive = (bool)val;
                        break;
                    case "UserProfileImageUrl":
                        UserProfileImageUrl = (string)val;
                        break;
                    case "CsrfToken":
                        CsrfToken = (string)val;
                        break;
                    case "IsCompanyTrial":
                        IsCompanyTrial = (bool)val;
                        break;
                    case "Permissions":
                        Permissions = (string)val;
                        break;
                    case "OrganizationName":
                        OrganizationName = (string)val;
                        break;
                    case "ExpirationDate":
                        ExpirationDate = (string)val;
                        break;
                    case "TrialStartDate":
                        TrialStartDate = (string)val;
                        break;
                    case "IsPrivateFontAllowed":
                        IsPrivateFontAllowed = (bool)val;
                        break;
                    case "IsExpired":
                        IsExpired = (bool)val;
                        break;
                    case "AllowMosaicDTInstall":
                        AllowMosaicDTInstall = (bool)val;
                        break;
                    case "AllowProductionFont":
                        AllowProductionFont = (bool)val;
                        break;
                    case "IsDivisionEnabled":
                        IsDivisionEnabled = (bool)val;
                        break;
                    case "DivisionVerbiage":
                        DivisionVerbiage = (string)val;
                        break;
                    case "ParentCustomerId":
                        ParentCustomerId = (string)val;
                        break;
                    case "CompanyDisplayName":
                        CompanyDisplayName = (string)val;
                        break;
                    case "IsAuthenticated":
                        IsAuthenticated = (bool)val;
                        break;
                    case "RoleString":
                        RoleString = (string)val;
                        break;
                    case "TrialDaysLeft":
                        TrialDaysLeft = (int)val;
                        break;
                    case "ShowSwitchAccountLink":
                        ShowSwitchAccountLink = (bool)val;
                        break;
                    case "CountOfAssociatedOrganization":
                        CountOfAssociatedOrganization = (int)val;
                        break;
                    case "SapId":
                        SapId = (string)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// Mirror of the rule in SetValue: only GlobalUserId may be set here, and any other
            /// name throws InvalidOperationException naming that property.
            /// </summary>
            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                if (propertyName != "GlobalUserId")
                {
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }

                // Assigned through the typed setter, so a change for GlobalUserId is raised as
                // well.
                GlobalUserId = (string)val;
            }

            /// <summary>
            /// User has no list, set or dictionary properties, so each of these collection getters
            /// throws MissingMemberException for any name.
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
        /// BSON conversion for User, registered by the static constructor. It writes all
        /// twenty-nine properties as one document, and reads them back field by field into a new
        /// unmanaged instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.PreserveAttribute(AllMembers = true)]
        private class UserSerializer : RealmObjectSerializerBase<User>
        {
            public override string SchemaName => "User";

            /// <summary>
            /// Writes the fields in schema order inside a single document. Values are read through
            /// the public properties, so the same code serves managed and unmanaged objects.
            /// </summary>
            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, User value)
            {
                context.Writer.WriteStartDocument();
                // These field names are the names ReadValue switches on; renaming one on either
                // side alone would make that value be skipped on read.
                WriteValue(context, args, "GlobalUserId", value.GlobalUserId);
                WriteValue(context, args, "GlobalCustomerId", value.GlobalCustomerId);
                WriteValue(context, args, "Email", value.Email);
                WriteValue(context, args, "FirstName", value.FirstName);
                WriteValue(context, args, "LastName", value.LastName);
                WriteValue(context, args, "CreatedAt", value.CreatedAt);
                WriteValue(context, args, "ModifiedAt", value.ModifiedAt);
                WriteValue(context, args, "IsActive", value.IsActive);
                WriteValue(context, args, "UserProfileImageUrl", value.UserProfileImageUrl);
                WriteValue(context, args, "CsrfToken", value.CsrfToken);
                WriteValue(context, args, "IsCompanyTrial", value.IsCompanyTrial);
                WriteValue(context, args, "Permissions", value.Permissions);
                WriteValue(context, args, "OrganizationName", value.OrganizationName);
                WriteValue(context, args, "ExpirationDate", value.ExpirationDate);
                WriteValue(context, args, "TrialStartDate", value.TrialStartDate);
                WriteValue(context, args, "IsPrivateFontAllowed", value.IsPrivateFontAllowed);
                WriteValue(context, args, "IsExpired", value.IsExpired);
                WriteValue(context, args, "AllowMosaicDTInstall", value.AllowMosaicDTInstall);
                WriteValue(context, args, "AllowProductionFont", value.AllowProductionFont);
                WriteValue(context, args, "IsDivisionEnabled", value.IsDivisionEnabled);
                WriteValue(context, args, "DivisionVerbiage", value.DivisionVerbiage);
                WriteValue(context, args, "ParentCustomerId", value.ParentCustomerId);
                WriteValue(context, args, "CompanyDisplayName", value.CompanyDisplayName);
                WriteValue(context, args, "IsAuthenticated", value.IsAuthenticated);
                WriteValue(context, args, "RoleString", value.RoleString);
                WriteValue(context, args, "TrialDaysLeft", value.TrialDaysLeft);
                WriteValue(context, args, "ShowSwitchAccountLink", value.ShowSwitchAccountLink);
                WriteValue(context, args, "CountOfAssociatedOrganization", value.CountOfAssociatedOrganization);
                WriteValue(context, args, "SapId", value.SapId);
                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Deserialization starts from the private constructor, so the result is an unmanaged
            /// User that ReadValue then fills in.
            /// </summary>
            protected override User CreateInstance() => new User();

            /// <summary>
            /// Called once per field. Each known name is deserialized with the BSON serializer
            /// registered for the property's type and assigned through the public setter, so the
            /// value lands in the unmanaged accessor.
            /// </summary>
            protected override void ReadValue(User instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "GlobalUserId":
                        instance.GlobalUserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "GlobalCustomerId":
                        instance.GlobalCustomerId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Email":
                        instance.Email = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FirstName":
                        instance.FirstName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "LastName":
                        instance.LastName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "CreatedAt":
                        // DateTimeOffset uses the serializer BSON has registered for that type,
                        // the same type WriteValue received when writing.
                        instance.CreatedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        break;
                    case "ModifiedAt":
                        instance.ModifiedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        break;
                    case "IsActive":
                        instance.IsActive = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "UserProfileImageUrl":
                        instance.UserProfileImageUrl = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "CsrfToken":
                        instance.CsrfToken = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "IsCompanyTrial":
                        instance.IsCompanyTrial = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "Permissions":
                        instance.Permissions = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "OrganizationName":
                        instance.OrganizationName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "ExpirationDate":
                        instance.ExpirationDate = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "TrialStartDate":
                        instance.TrialStartDate = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "IsPrivateFontAllowed":
                        instance.IsPrivateFontAllowed = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "IsExpired":
                        instance.IsExpired = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "AllowMosaicDTInstall":
                        instance.AllowMosaicDTInstall = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "AllowProductionFont":
                        instance.AllowProductionFont = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "IsDivisionEnabled":
                        instance.IsDivisionEnabled = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "DivisionVerbiage":
                        instance.DivisionVerbiage = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "ParentCustomerId":
                        instance.ParentCustomerId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "CompanyDisplayName":
                        instance.CompanyDisplayName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "IsAuthenticated":
                        instance.IsAuthenticated = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "RoleString":
                        instance.RoleString = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "TrialDaysLeft":
                        instance.TrialDaysLeft = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        break;
                    case "ShowSwitchAccountLink":
                        instance.ShowSwitchAccountLink = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "CountOfAssociatedOrganization":
                        instance.CountOfAssociatedOrganization = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        break;
                    case "SapId":
                        instance.SapId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    default:
                        // Unknown field names are skipped rather than rejected, so a document with
                        // extra fields still loads; fields absent from the document keep the fresh
                        // object's defaults.
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// User has no list or set properties, so array elements are ignored.
            /// </summary>
            protected override void ReadArrayElement(User instance, string name, BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// User has no dictionary properties, so nested document fields are ignored.
            /// </summary>
            protected override void ReadDocumentField(User instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }
    }
}
