/*
 * Immutable profile of a user account, built from one long constructor call. The constructor
 * normalises its input: many text fields turn null into an empty string, and the comma-separated
 * permissions string is parsed into a list of integers. Readers of those properties therefore need
 * no null checks. GlobalUserId, GlobalCustomerId, Email, CsrfToken, Cookie and SapId are stored as
 * passed and may be null.
 */
using System;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.Models.Hls
{

    public class UserDetail
    {
        /// <summary>
        /// The parameters are positional and many share a type, so swapping two adjacent strings or
        /// bools still compiles; named arguments avoid that. cookie is the only optional parameter
        /// and defaults to an empty string, which is why it follows sapId.
        /// </summary>
        public UserDetail(string globalUserId, string globalCustomerId, string email, string firstName,
            string lastName, DateTimeOffset createdAt, DateTimeOffset modifiedAt,
            bool isActive,
            string userProfileImageUrl, string csrfToken, bool isCompanyTrial,
            string permissions, string organizationName,
            string expirationDate, string trialStartDate,
            bool isPrivateFontAllowed,
            bool isExpired,
            bool allowMosaicDTInstall,
            bool allowProductionFont,
            bool isDivisionEnabled,
            string divisionVerbiage,
            string parentCustomerId,
            string companyDisplayName,
            bool isAuthenticated,
            string roleString,
            int trialDaysLeft,
            bool showSwitchAccountLink,
            int countOfAssociatedOrganization,
            string sapId,
            string cookie = "")
        {
            GlobalUserId = globalUserId;
            GlobalCustomerId = globalCustomerId;
            Email = email;
            FirstName = GetEmptyStringForNullableString(firstName);
            LastName = GetEmptyStringForNullableString(lastName);
            CreatedAt = createdAt;
            ModifiedAt = modifiedAt;
            IsActive = isActive;
            UserProfileImageUrl = GetEmptyStringForNullableString(userProfileImageUrl);
            CsrfToken = csrfToken;
            IsCompanyTrial = isCompanyTrial;
            // Permissions is always a non-null list, even when the input string is null.
            Permissions = GetPermissions(permissions);
            OrganizationName = GetEmptyStringForNullableString(organizationName);
            ExpirationDate = GetEmptyStringForNullableString(expirationDate);
            TrialStartDate = GetEmptyStringForNullableString(trialStartDate);
            IsPrivateFontAllowed = isPrivateFontAllowed;
            IsExpired = isExpired;
            AllowMosaicDTInstall = allowMosaicDTInstall;
            AllowProductionFont = allowProductionFont;
            IsDivisionEnabled = isDivisionEnabled;
            DivisionVerbiage = GetEmptyStringForNullableString(divisionVerbiage);
            ParentCustomerId = GetEmptyStringForNullableString(parentCustomerId);
            CompanyDisplayName = GetEmptyStringForNullableString(companyDisplayName);
            IsAuthenticated = isAuthenticated;
            RoleString = GetEmptyStringForNullableString(roleString);
            TrialDaysLeft = trialDaysLeft;
            ShowSwitchAccountLink = showSwitchAccountLink;
            CountOfAssociatedOrganization = countOfAssociatedOrganization;
            Cookie = cookie;
            SapId = sapId;
        }

        public string GlobalUserId { get; }
        public string GlobalCustomerId { get; }
        public string Email { get; }
        public string FirstName { get; }
        public string LastName { get; }
        public DateTimeOffset CreatedAt { get; }
        public DateTimeOffset ModifiedAt { get; }
        public bool IsActive { get; }
        public string UserProfileImageUrl { get; }
        public string CsrfToken { get; }
        public bool IsCompanyTrial { get; }
        public IList<int> Permissions { get; }
        public string OrganizationName { get; }
        public string ExpirationDate { get; }
        public string TrialStartDate { get; }
        public bool IsPrivateFontAllowed { get; }
        public bool IsExpired { get; }
        public bool AllowMosaicDTInstall { get; }
        public bool AllowProductionFont { get; }
        public bool IsDivisionEnabled { get; }
        public string DivisionVerbiage { get; }
        public string ParentCustomerId { get; }
        public string CompanyDisplayName { get; }
        public bool IsAuthenticated { get; }
        public string RoleString { get; }
        public int TrialDaysLeft { get; }
        public bool ShowSwitchAccountLink { get; }
        public int CountOfAssociatedOrganization { get; }
        public string Cookie { get; }
        public string SapId { get; }

        /// <summary>
        /// Returns the value unchanged unless it is null, so whitespace-only strings are kept as
        /// they are.
        /// </summary>
        private static string GetEmptyStringForNullableString(string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// Splits on commas and keeps every piece that int.TryParse accepts, dropping the rest
        /// without error. With the default number style, surrounding whitespace is allowed, so "1,
        /// 4,x,,7" gives [1, 4, 7].
        /// </summary>
        private static List<int> GetPermissions(string permissions)
        {
            var permissionsList = new List<int>();
            // Null or empty input returns an empty list rather than null.
            if (string.IsNullOrEmpty(permissions))
            {
                return permissionsList;
            }
            var permissionItems = permissions.Split(',');
            foreach (var item in permissionItems)
            {
                // Duplicates and negative numbers are kept, so "3,3,-1" yields [3, 3, -1]. Values
                // outside the int range fail to parse and are dropped.
                if (int.TryParse(item, out var number))
                {
                    permissionsList.Add(number);
                }
            }
            return permissionsList;
        }
    }
}
