namespace ObleZo.Utilities.Abstract;

/// <summary>
/// Folders of the local service.
/// </summary>
public interface IPathHelper
{
    /// <summary>
    /// Folder for the service's own data (fonts, databases).
    /// </summary>
    string ApplicationDataPath { get; }
}
