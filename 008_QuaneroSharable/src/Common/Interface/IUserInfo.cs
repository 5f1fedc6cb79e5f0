/*
 * Mutable user profile whose fields are settable strings, plus a trial flag and DeleteUserInfo.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IUserInfo
{
    string GlobalUserId { get; set; }
    string Email { get; set; }
    string GlobalCustId { get; set; }
    string SapId { get; set; }
    string OrganizationName { get; set; }
    string RoleString { get; set; }
    /// <summary>
    /// As a bool?, the flag has three states, so callers must handle null as well as true and
    /// false.
    /// </summary>
    public bool? IsCompanyTrial  { get; set; }
    void DeleteUserInfo();
}
