/*
 * Represents the imported web kind of variation node, which carries only its type name. Because it
 * implements the shared node interface, it can sit in a variation connection's Nodes list next to
 * the other variation kinds. Equality and hashing depend only on the runtime type and that one
 * name.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
{
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
        string __typename)
    {
        this.__typename = __typename;
    }

    public string __typename { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // A different node class with the same __typename still compares unequal here, because its
        // runtime type differs.
        if (other.GetType() != GetType())
        {
            return false;
        }

        return __typename.Equals(other.__typename);
    }

    public override global::System.Boolean Equals(global::System.Object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // With one member the result is 5 ^ (397 * __typename.GetHashCode()). It is computed
            // unchecked, so the product wraps on overflow, and __typename must be non-null.
            var hash = 5;

            hash ^= 397 * __typename.GetHashCode();

            return hash;
        }
    }
}
