/*
 * Settings holder; required makes every object initializer set NotificationServicePath.
 */
namespace Quanero.NotificationService.Contracts.Configuration;

public class NotificationServiceConfig
{
    public required string NotificationServicePath { get; set; }
}
