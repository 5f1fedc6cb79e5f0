/*
 * Immutable user profile in which every property except UniqueUserId must be set in the object
 * initializer. Empty is a ready-made instance with all strings empty and IsTrialCompany false.
 */
namespace Quanero.Database.Contracts.Models.Unified;

public sealed record UserInfo
{
    public required string UserId { get; init; }

    public required string GlobalCustomerId { get; init; }

    public required string GlobalUserId { get; init; }

    public required string Email { get; init; }

    public required string Name { get; init; }

    public required string Auth0UserId { get; init; }

    public required string Auth0OrganizationId { get; init; }

    public required string CompanyName { get; init; }

    public required bool IsTrialCompany { get; init; }

    /// <summary>
    /// RoleName alone has a setter, so it can change after creation, including on the shared Empty
    /// instance.
    /// </summary>
    public required string RoleName { get; set; }

    /// <summary>
    /// UniqueUserId is not required, so an initializer that omits it leaves it at its default
    /// value.
    /// </summary>
    public string UniqueUserId { get; init; }

    public required string RawProfile { get; init; }

    /// <summary>
    /// Empty is one shared static instance. A with-expression copies it rather than altering it.
    /// </summary>
    public static UserInfo Empty { get; } =  new UserInfo
    {
        UserId = string.Empty,
        GlobalCustomerId = string.Empty,
        GlobalUserId = string.Empty,
        Email = string.Empty,
        Name = string.Empty,
        Auth0UserId = string.Empty,
        Auth0OrganizationId = string.Empty,
        CompanyName = string.Empty,
        IsTrialCompany = false,
        RoleName = string.Empty,
        UniqueUserId = string.Empty,
        RawProfile = string.Empty
    };
}
