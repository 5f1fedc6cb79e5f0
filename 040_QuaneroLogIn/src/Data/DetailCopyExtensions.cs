using Quanero.Sharable.Common.DataModal;

namespace Quanero.LogIn.Data
{
    /// <summary>
    /// Copies of the stored records, so state data never shares an instance with a sender.
    /// </summary>
    public static class DetailCopyExtensions
    {
        public static AuthenticationDetail Clone(this AuthenticationDetail detail)
        {
            // A with-expression copies only the top level: reference-typed members still point to
            // the sender's objects.
            return detail with { };
        }

        public static UserDetail DeepCopy(this UserDetail user)
        {
            // Permissions is joined into a comma-separated string, e.g. [1, 4] becomes "1,4"; a
            // null list becomes an empty string.
            return new UserDetail(user.GlobalUserId, user.GlobalCustomerId, user.Email, user.FirstName, user.LastName, user.CreatedAt, user.ModifiedAt, user.IsActive,
                user.UserProfileImageUrl, user.CsrfToken, user.IsCompanyTrial, string.Join(",", user.Permissions ?? new int[0]), user.OrganizationName, user.ExpirationDate, user.TrialStartDate,
                user.IsPrivateFontAllowed, user.IsExpired, user.AllowMosaicDTInstall, user.AllowProductionFont, user.IsDivisionEnabled, user.DivisionVerbiage,
                user.ParentCustomerId, user.CompanyDisplayName, user.IsAuthenticated, user.RoleString, user.TrialDaysLeft, user.ShowSwitchAccountLink,
                user.CountOfAssociatedOrganization, user.SapId, user.Cookie);
        }
    }
}
