/*
 * Reply with no payload: the empty constructor leaves Exception null, while the Exception
 * constructor chains to it and then records the failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpdateFontActivationRequestsStageResponse : IDbResponseMessage
{
    public UpdateFontActivationRequestsStageResponse()
    {
    }

    public UpdateFontActivationRequestsStageResponse(Exception exception) : this()
    {
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception? Exception { get; }
}
