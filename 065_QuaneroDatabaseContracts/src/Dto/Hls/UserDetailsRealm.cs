using System;
using MongoDB.Bson.Serialization.Attributes;
using Quanero.Database.Contracts.Models.Hls;
using Realms;

namespace Quanero.Database.Contracts.Dto.Hls;

[MapTo("User")]
[Preserve(AllMembers = true)]
public partial class UserDetailsRealm : IRealmObject
{
    /// <summary>
    /// Realm identifies each stored User by this key, so it must be unique and non-null, and
    /// records built from domain objects with the same GlobalUserId refer to the same stored user.
    /// </summary>
    [PrimaryKey] public string GlobalUserId { get; set; } = null!;
    public string GlobalCustomerId { get; set; } = null!;
    public string Email { get; set; } = null!;
    public string FirstName { get; set; } = null!;
    public string LastName { get; set; } = null!;
    public DateTimeOffset CreatedAt { get; set; }
    public DateTimeOffset ModifiedAt { get; set; }
    public bool IsActive { get; set; }
    public string UserProfileImageUrl { get; set; } = null!;
    public string CsrfToken { get; set; } = null!;
    public bool IsCompanyTrial { get; set; }
    /// <summary>
    /// An empty permission collection is stored as an empty string, not null; permissions 3 and 7
    /// become "3,7".
    /// </summary>
    public string Permissions { get; set; } = null!; // the list of permission ids comma(,) seperated
    public string OrganizationName { get; set; } = null!;
    public string ExpirationDate { get; set; } = null!;
    public string TrialStartDate { get; set; } = null!;
    public bool IsPrivateFontAllowed { get; set; }
    public bool IsExpired { get; set; }
    public bool AllowMosaicDTInstall { get; set; }
    public bool AllowProductionFont { get; set; }
    public bool IsDivisionEnabled { get; set; }
    public string DivisionVerbiage { get; set; } = null!;
    public string ParentCustomerId { get; set; } = null!;
    public string CompanyDisplayName { get; set; } = null!;
    public bool IsAuthenticated { get; set; }
    public string RoleString { get; set; } = null!;
    public int TrialDaysLeft { get; set; }
    public bool ShowSwitchAccountLink { get; set; }
    /// <summary>
    /// Users can be associated to more then one organization 
    /// </summary>
    public int CountOfAssociatedOrganization { get; set; }
    public string SapId { get; set; } = null!;

    /// <summary>
    /// Copies every domain field unchanged apart from Permissions. Reading userDetail's members
    /// means a null argument throws NullReferenceException before any field is set.
    /// </summary>
    public UserDetailsRealm(UserDetail userDetail)
    {
        GlobalUserId = userDetail.GlobalUserId;
        GlobalCustomerId = userDetail.GlobalCustomerId;
        Email = userDetail.Email;
        FirstName = userDetail.FirstName;
        LastName = userDetail.LastName;
        CreatedAt = userDetail.CreatedAt;
        ModifiedAt = userDetail.ModifiedAt;
        IsActive = userDetail.IsActive;
        UserProfileImageUrl = userDetail.UserProfileImageUrl;
        CsrfToken = userDetail.CsrfToken;
        IsCompanyTrial = userDetail.IsCompanyTrial;

        // Convert List<int> to comma separated string
        Permissions = string.Join(",", userDetail.Permissions);

        OrganizationName = userDetail.OrganizationName;
        ExpirationDate = userDetail.ExpirationDate;
        TrialStartDate = userDetail.TrialStartDate;
        IsPrivateFontAllowed = userDetail.IsPrivateFontAllowed;
        IsExpired = userDetail.IsExpired;
        AllowMosaicDTInstall = userDetail.AllowMosaicDTInstall;
        AllowProductionFont = userDetail.AllowProductionFont;
        IsDivisionEnabled = userDetail.IsDivisionEnabled;
        DivisionVerbiage = userDetail.DivisionVerbiage;
        ParentCustomerId = userDetail.ParentCustomerId;
        CompanyDisplayName = userDetail.CompanyDisplayName;
        IsAuthenticated = userDetail.IsAuthenticated;
        RoleString = userDetail.RoleString;
        TrialDaysLeft = userDetail.TrialDaysLeft;
        ShowSwitchAccountLink = userDetail.ShowSwitchAccountLink;
        CountOfAssociatedOrganization = userDetail.CountOfAssociatedOrganization;
        SapId = userDetail.SapId;
    }

    public static UserDetailsRealm FromDomain(UserDetail domainEntity)
    {
        return new UserDetailsRealm(domainEntity);
    }

    /// <summary>
    /// Arguments are passed by position, so their order must match UserDetail's constructor
    /// parameter order exactly. Adding a field means updating the property list, the constructor
    /// and this call together. Permissions is passed back in its stored comma-separated form.
    /// </summary>
    public UserDetail ToDomain()
    {
        return new UserDetail(
            GlobalUserId,
            GlobalCustomerId,
            Email,
            FirstName,
            LastName,
            CreatedAt,
            ModifiedAt,
            IsActive,
            UserProfileImageUrl,
            CsrfToken,
            IsCompanyTrial,
            Permissions,
            OrganizationName,
            ExpirationDate,
            TrialStartDate,
            IsPrivateFontAllowed,
            IsExpired,
            AllowMosaicDTInstall,
            AllowProductionFont,
            IsDivisionEnabled,
            DivisionVerbiage,
            ParentCustomerId,
            CompanyDisplayName,
            IsAuthenticated,
            RoleString,
            TrialDaysLeft,
            ShowSwitchAccountLink,
            CountOfAssociatedOrganization,
            SapId);
    }
}
