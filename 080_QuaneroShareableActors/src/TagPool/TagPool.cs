/*
 * Builds Props for a TagPoolActor that keeps one worker pool per tag. Both Create overloads go
 * through BuildConfigurations, which validates each tag and replaces a null config with a new
 * TagPoolConfig. It rejects tags that collide without regard to case and adds a "__default__"
 * entry from defaultConfig. The resulting dictionary is captured by the Props factory, so every
 * actor made from these Props shares that one dictionary.
 */
using System.Collections.Frozen;
using Akka.Actor;
using Quanero.Shareable.Contracts.Configurations;

namespace Quanero.Shareable.Actors.TagPool;

public static class TagPool
{
    public static Props Create( Props workerProps, string                      tagName, TagPoolConfig? config = null, TagPoolConfig? defaultConfig = null) =>
        Create( workerProps, new Dictionary<string, TagPoolConfig?>(StringComparer.OrdinalIgnoreCase) { [tagName] = config }, defaultConfig );

    public static Props Create(
        Props workerProps,
        IReadOnlyDictionary<string, TagPoolConfig?> tagConfigurations,
        TagPoolConfig? defaultConfig = null )
    {
        var configurations = BuildConfigurations( tagConfigurations, defaultConfig);

        return Props.Create( () => new TagPoolActor( workerProps, configurations ));
    }
    
    private static Dictionary<string, TagPoolConfig> BuildConfigurations( IReadOnlyDictionary<string, TagPoolConfig?> tagConfigurations, TagPoolConfig? defaultConfig)
    {
        var configurations = new Dictionary<string, TagPoolConfig>(StringComparer.OrdinalIgnoreCase);

        foreach (var (tag, config) in tagConfigurations)
        {
            var normalizedTag = ValidateTag(tag);
            var normalizedConfig = config ?? new TagPoolConfig();

            // A case-sensitive input dictionary holding both "Alpha" and "alpha" fails here,
            // because the target dictionary ignores case.
            if (!configurations.TryAdd(normalizedTag, normalizedConfig))
                throw new ArgumentException($"Duplicate tag '{normalizedTag}'.", nameof(tagConfigurations));
        }
        
        // The indexer runs after the loop, so a caller tag named "__default__", which passes
        // validation, is overwritten.
        configurations["__default__"] = defaultConfig ?? new TagPoolConfig();

        return configurations;
    }
    
    private static string ValidateTag(string tag)
    {
        ArgumentNullException.ThrowIfNull(tag);

        // Empty tags are rejected. Only ASCII letters, digits, hyphen and underscore pass, so
        // "eu-west_1" is accepted while "eu/west" and "é" are not.
        if (tag.Length == 0 || !tag.All(IsValidTagChar))
            throw new ArgumentException(
                $"Tag '{tag}' is invalid. Only letters (A-Z, a-z), digits (0-9), underscore (_), and hyphen (-) are allowed.",
                nameof(tag));

        return tag;
    }

    private static bool IsValidTagChar(
        char c) =>
        char.IsAsciiLetterOrDigit( c ) ||
        c is '-' or '_';
}
