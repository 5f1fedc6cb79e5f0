/*
 * Request and response messages for saving, reading and deleting the font bridge configuration
 * record in the unified database. Every message here fixes DbId to UnifiedDb rather than taking it
 * from the caller. Each request carries an optional reply actor, and each response reports failure
 * through Exception, which is null on success.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class SaveFontBridgeConfig : IDbRequestMessage
{
    public SaveFontBridgeConfig(FontBridgeConfigRecord config, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Config = config;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public FontBridgeConfigRecord Config { get; }
}

public class SaveFontBridgeConfigResponse : IDbResponseMessage
{
    public SaveFontBridgeConfigResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}

public class GetFontBridgeConfig : IDbRequestMessage
{
    public GetFontBridgeConfig(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class GetFontBridgeConfigResponse : IDbResponseMessage
{
    /// <summary>
    /// A null Config with a null Exception is a success that carries no record. A failure also
    /// leaves Config null, so callers must check Exception to tell the two apart.
    /// </summary>
    public GetFontBridgeConfigResponse(FontBridgeConfigRecord? config)
    {
        Config = config;
        Exception = null;
    }

    public GetFontBridgeConfigResponse(Exception exception)
    {
        Config = null;
        Exception = exception;
    }

    /// <summary>
    /// DbId is set by an initializer here rather than in the constructors, so both constructors
    /// still yield UnifiedDb.
    /// </summary>
    public DbId DbId { get; } = DbId.UnifiedDb;
    public FontBridgeConfigRecord? Config { get; }
    public Exception? Exception { get; }
}

public class DeleteFontBridgeConfig : IDbRequestMessage
{
    public DeleteFontBridgeConfig(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class DeleteFontBridgeConfigResponse : IDbResponseMessage
{
    public DeleteFontBridgeConfigResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
