/*
 * At construction, creates one routed child pool per configuration entry, "__default__" included,
 * named after its tag. Each incoming message is forwarded, keeping its original sender, to the
 * pool matching its ITaggedMessage tag without regard to case. Untagged messages, blank tags and
 * unknown tags go to the "__default__" pool. Every forward is logged at Info.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Actors.TagPool;

public sealed class TagPoolActor : ReceiveActor
{
    private readonly Dictionary<string, IActorRef> _tagPools = new(StringComparer.OrdinalIgnoreCase);
    private readonly ILoggingAdapter _logger = Context.GetLogger();

    public TagPoolActor(Props workerProps, IReadOnlyDictionary<string, TagPoolConfig> configurations)
    {
        foreach (var (tag, config) in configurations)
        {
            var pool = Context.ActorOf(
                workerProps.WithRouter(TagPoolHelper.CreateChildPool(config)),
                ToActorName(tag)
            );

            _tagPools[tag] = pool;
        }

        ReceiveAny(message =>
        {
            var pool = ResolvePool(message);
            pool.Forward(message);
        });
    }
    
    /// <summary>
    /// A '/' separates elements of an actor path, so it is replaced before the tag is used as a
    /// child name.
    /// </summary>
    private static string ToActorName(string tag) => tag.Replace('/', '_');

    private IActorRef ResolvePool(object message)
    {
        var tag = GetTag(message) ?? "__default__";

        // Example: tag "EU" finds a pool created for "eu", while "unknown" falls back to the
        // default pool. The log shows the requested tag, not the pool it resolved to.
        var pool = _tagPools.GetValueOrDefault(tag) ??
                    _tagPools["__default__"];

        _logger.Info(
            "Forwarding message of type {0} with tag '{1}' to pool '{2}'",
            message.GetType().Name,
            tag,
            pool.Path.Name
        );

        return pool;
    }

    private static string? GetTag(object message)
    {
        if (message is not ITaggedMessage tagged)
            return null;

        return string.IsNullOrWhiteSpace(tagged.Tag)
            ? null
            : tagged.Tag;
    }
}
