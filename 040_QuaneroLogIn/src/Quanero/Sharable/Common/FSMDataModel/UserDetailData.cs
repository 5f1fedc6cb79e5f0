using System;
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.Sharable.Common.FSMDataModel
{
    /// <summary>
    /// The signed-in user as the initialization-data call returns it (and as the login state machine
    /// carries it); ToUserDetail turns it into the stored user record.
    /// </summary>
    public class UserDetailData : IData
    {
        public string GlobalUserId { get; set; }
        public string GlobalCustomerId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTimeOffset CreatedAt { get; set; }
        public DateTimeOffset ModifiedAt { get; set; }
        public bool IsActive { get; set; }
        public string UserProfileImageUrl { get; set; }
        public string CsrfToken { get; set; }
        public bool IsCompanyTrial { get; set; }
        /// <summary>
        /// Kept as the comma-separated string the UserDetail constructor takes, e.g. "1,4", with no
        /// parsing here.
        /// </summary>
        public string Permissions { get; set; }
        public string OrganizationName { get; set; }
        /// <summary>
        /// Expiry and trial-start dates stay strings and pass to UserDetail unparsed.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string TrialStartDate { get; set; }
        public bool IsPrivateFontAllowed { get; set; }
        public bool IsExpired { get; set; }
        public bool AllowMosaicDTInstall { get; set; }
        public bool AllowProductionFont { get; set; }
        public bool IsDivisionEnabled { get; set; }
        public string DivisionVerbiage { get; set; }
        public string ParentCustomerId { get; set; }
        public string CompanyDisplayName { get; set; }
        public bool IsAuthenticated { get; set; }
        public string RoleString { get; set; }
        public int TrialDaysLeft { get; set; }
        public bool ShowSwitchAccountLink { get; set; }
        public int CountOfAssociatedOrganization { get; set; }
        public string SapId { get; set; }

        /// <summary>
        /// The cookie is not part of the initialization data and comes from the caller. Arguments
        /// are positional, so reordering neighbouring strings or bools swaps values without a
        /// compile error.
        /// </summary>
        public UserDetail ToUserDetail(string cookie)
        {
            return new UserDetail(GlobalUserId, GlobalCustomerId, Email, FirstName, LastName, CreatedAt, ModifiedAt, IsActive,
                UserProfileImageUrl, CsrfToken, IsCompanyTrial, Permissions, OrganizationName, ExpirationDate, TrialStartDate,
                IsPrivateFontAllowed, IsExpired, AllowMosaicDTInstall, AllowProductionFont, IsDivisionEnabled, DivisionVerbiage,
                ParentCustomerId, CompanyDisplayName, IsAuthenticated, RoleString, TrialDaysLeft, ShowSwitchAccountLink,
                CountOfAssociatedOrganization, SapId, cookie);
        }
    }
}
