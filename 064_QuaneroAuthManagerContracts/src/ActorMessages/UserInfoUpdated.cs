/*
 * Carries a UserInfo and its timestamp, and passes the string "UserInfoUpdated" to
 * ForwardMessageBase.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record UserInfoUpdated(UserInfo User, DateTimeOffset Timestamp)
    : ForwardMessageBase(nameof(UserInfoUpdated));
