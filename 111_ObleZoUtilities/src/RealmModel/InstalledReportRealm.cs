using Realms;

namespace ObleZo.Utilities.RealmModel;

/// <summary>
/// Stored form of an InstalledReport, keyed by the component name.
/// </summary>
public class InstalledReportRealm : RealmObject
{
    [PrimaryKey]
    public string AppName { get; set; } = string.Empty;

    public string Version { get; set; } = string.Empty;
}
