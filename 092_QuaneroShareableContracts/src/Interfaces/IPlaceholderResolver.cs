/*
 * Declares expanding placeholders in a string, either as plain text or as a file path.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IPlaceholderResolver
{
    string Resolve(string input);
    string ResolveAsFilePath(string input);
}
