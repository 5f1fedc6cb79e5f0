/*
 * Carries no data; its arrival alone makes LogoutCleanupActor run font and asset cleanup.
 */
namespace Quanero.Logout.Messages.Request
{
    public class CleanupFontsRequest
    {
    }
}
