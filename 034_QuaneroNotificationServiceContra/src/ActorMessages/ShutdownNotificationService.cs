/*
 * Stop request, a field-less struct, and its success-or-error reply; ErrorMessage defaults to
 * null.
 */
namespace Quanero.NotificationService.Contracts.ActorMessages;

public readonly record struct ShutdownNotificationService;

public sealed record ShutdownNotificationServiceResponse(bool Success, string? ErrorMessage = null);
