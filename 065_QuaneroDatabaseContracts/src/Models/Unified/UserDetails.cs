/*
 * Account record holding a user's ids, email, company, refresh and access tokens, and whether it
 * is the current account.
 */
namespace Quanero.Database.Contracts.Models.Unified;

public class UserDetails
{
    public UserDetails(string userId, string email, string refreshToken, string accessToken, string ico, string companyId,
        string companyName, bool isCurrent)
    {
        UserId = userId;
        Email = email;
        RefreshToken = refreshToken;
        AccessToken = accessToken;
        Ico = ico;
        CompanyId = companyId;
        CompanyName = companyName;
        IsCurrent = isCurrent;
    }

    /// <summary>
    /// Every property has a public setter. Unlike the other models here, an instance can change
    /// after construction, so holders of the same reference see the changes.
    /// </summary>
    public string UserId { get; set; }

    public string Email { get; set; }

    public string RefreshToken { get; set; }

    public string AccessToken { get; set; }

    public string Ico { get; set; }

    public string CompanyId { get; set; }

    public string CompanyName { get; set; }

    public bool IsCurrent { get; set; }
}
