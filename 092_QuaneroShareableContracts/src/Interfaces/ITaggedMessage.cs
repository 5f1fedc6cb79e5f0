/*
 * Marks a message that carries an optional string tag, which can be null.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface ITaggedMessage
{
    string? Tag { get; }
}
