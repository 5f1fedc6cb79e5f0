/*
 * Declares an empty attribute in the PropertyChanged namespace and a static initializer that
 * registers the database's Realm model classes as the default schema.
 */
using Realms;

namespace PropertyChanged
{
	/// <summary>
	/// Carries no state and serves only as a marker on members.
	/// </summary>
	internal sealed class DoNotNotifyAttribute : Attribute
	{
		/// <summary>
		/// Initialize an instance of the <see cref="DoNotNotifyAttribute"/> class.
		/// </summary>
		public DoNotNotifyAttribute() { }
	}
}

/// <summary>
/// Initialize has to run before any Realm that relies on the default schema is opened.
/// </summary>
internal class RealmModuleInitializer
{
	/// <summary>
	/// Realm's Preserve attribute keeps the method from being stripped by linker trimming.
	/// </summary>
	[Preserve]
	public static void Initialize()
	{
		// Registers all thirteen listed model classes, including the shared User type, in the
		// default schema.
		Realms.Schema.RealmSchema.AddDefaultTypes(new Type[]
			{
				typeof(global::Quanero.Sharable.Common.RealmModel.User),
				typeof(global::Quanero.Database.RealmModel.AssetDetailsRealm),
				typeof(global::Quanero.Database.RealmModel.Authentication),
				typeof(global::Quanero.Database.RealmModel.ClassificationRealm),
				typeof(global::Quanero.Database.RealmModel.ConfigRealm),
				typeof(global::Quanero.Database.RealmModel.FamilyMetaDataRealm),
				typeof(global::Quanero.Database.RealmModel.FontMetaDataRealm),
				typeof(global::Quanero.Database.RealmModel.InstalledFontInfosRealm),
				typeof(global::Quanero.Database.RealmModel.RealmAuditReport),
				typeof(global::Quanero.Database.RealmModel.RealmPluginConfigVersion),
				typeof(global::Quanero.Database.RealmModel.SetupModeRealm),
				typeof(global::Quanero.Database.RealmModel.Token),
				typeof(global::Quanero.Database.RealmModel.VisualPropertiesRealm),
			});
	}
}
