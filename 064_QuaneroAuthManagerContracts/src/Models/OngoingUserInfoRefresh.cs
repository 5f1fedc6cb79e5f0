/*
 * Pairs an in-flight user-info task with the user it is for.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.AuthManager.Contracts.Models;

public sealed record OngoingUserInfoRefresh(Task<UserInfo> Task, string UserId);
