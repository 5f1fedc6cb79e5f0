/*
 * Reads AssemblyMetadataAttribute values by key from one assembly, chosen when the object is
 * built. That is either a supplied assembly or the entry assembly, falling back to the executing
 * assembly when there is no entry assembly.
 */
using System.Reflection;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class AssemblyAttributeHelper : IAssemblyAttributeHelper
{
    private readonly Assembly _assembly;
    
    public AssemblyAttributeHelper()
    {
        _assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
    }

    // Optional constructor for testing or explicit usage
    public AssemblyAttributeHelper(Assembly assembly)
    {
        _assembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
    }
    
    public string? GetAttribute(string attributeName)
    {
        // The key match ignores case, and the first match wins. Null is returned when no key
        // matches.
        return _assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .FirstOrDefault(metadataAttribute => string.Equals(metadataAttribute.Key, attributeName, StringComparison.OrdinalIgnoreCase))
            ?.Value;
    }
}
