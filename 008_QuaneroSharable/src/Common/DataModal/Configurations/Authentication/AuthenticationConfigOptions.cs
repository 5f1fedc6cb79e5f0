namespace Quanero.Sharable.Common.DataModal.Configurations.Authentication;

/// <summary>
/// "Authentication" section: REST sign-in endpoints, relative to ApplicationConfigOptions.BaseUrl.
/// </summary>
public class AuthenticationConfigOptions
{
    public string UserCodeApiEndPoint { get; set; }
    public string LoginApiEndPoint { get; set; }
    public string LoginVerifyApiEndPoint { get; set; }
    public string TokenApiEndPoint { get; set; }
    public string InitializationDataApiEndPoint { get; set; }
    public string LogoutApiEndPoint { get; set; }
}
