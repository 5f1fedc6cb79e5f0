namespace Quanero.Sharable.Common.DataModal.Configurations.Application;

/// <summary>
/// "Application" section: the server the service talks to.
/// </summary>
public class ApplicationConfigOptions
{
    public string BaseUrl { get; set; }
    public string GraphApiEndPoint { get; set; }
}
