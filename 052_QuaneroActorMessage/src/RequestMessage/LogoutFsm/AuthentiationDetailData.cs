/*
 * Holds one authentication record (global user id, token, creation and modification times, and an
 * active flag) as read-only properties set once by the primary constructor, and implements the
 * IData interface.
 */
using System;

using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.Actor.Message.RequestMessage.LogoutFsm;

public class AuthentiationDetailData(
    string globalUserId,
    string token,
    DateTime createdAt,
    DateTime modifiedAt,
    bool isActive) : IData
{
    public string GlobalUserId { get; } = globalUserId;
    public string Token { get; } = token;
    public DateTime CreatedAt { get; } = createdAt;
    public DateTime ModifiedAt { get; } = modifiedAt;
    public bool IsActive { get; } = isActive;
}
