/*
 * Start request, a field-less struct, and its success-or-error reply.
 */
namespace Quanero.NotificationService.Contracts.ActorMessages;

public readonly record struct InitializeNotificationService;

public sealed record InitializeNotificationServiceResponse(bool Success, string? ErrorMessage = null);
