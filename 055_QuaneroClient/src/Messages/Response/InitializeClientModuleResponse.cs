/*
 * Empty reply telling the sender that client module initialisation has finished.
 */
namespace Quanero.Client.Messages.Response;

public class InitializeClientModuleResponse
{
    public InitializeClientModuleResponse()
    {
    }
}
