/*
 * Declares a lookup of an assembly attribute's value by the attribute's name.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IAssemblyAttributeHelper
{
    string GetAttribute(string attributeName);
}
