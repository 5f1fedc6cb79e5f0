/*
 * Represents one page of variation results: a type name, a list of variation nodes, page info and
 * a total count, all set once by the constructor. Nodes is typed as the shared variation-node
 * interface, which the ImportedDesktop, ImportedWeb, InventoryDesktop and InventoryWeb variation
 * classes each implement, so one list can hold a mix of those kinds. Equals and GetHashCode cover
 * all four members. They hand the list to ComparisonHelper.SequenceEqual and the page info to its
 * own Equals, so the node and page-info types must keep their own equality and hashing consistent.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations
{
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection(
        string __typename,
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> nodes,
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo pageInfo,
        int totalCount)
    {
        this.__typename = __typename;
        Nodes = nodes;
        PageInfo = pageInfo;
        TotalCount = totalCount;
    }

    public string __typename { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

    public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo PageInfo { get; }

    public int TotalCount { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        // The conditions run in order and stop at the first false one. __typename and PageInfo are
        // dereferenced without a null check, so both must be non-null.
        return __typename.Equals(other.__typename) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                Nodes, other.Nodes) &&
            PageInfo.Equals(other.PageInfo) &&
            global::System.Object.Equals(TotalCount, other.TotalCount);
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

        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // The hash starts at 5, and each member XORs in 397 times its own hash. Because of
            // unchecked, a product that is too large wraps instead of throwing: a TotalCount of
            // 10,000,000 gives 3,970,000,000, which wraps to -324,967,296.
            var hash = 5;

            hash ^= 397 * __typename.GetHashCode();

            // A null Nodes list is skipped. Because XOR ignores order, the order of the nodes does
            // not change the result.
            if (Nodes is not null)
            {
                foreach (var value in Nodes)
                {
                    hash ^= 397 * value.GetHashCode();
                }
            }

            // PageInfo is hashed without a null check, matching the direct PageInfo.Equals call
            // above; its implementing type supplies the value.
            hash ^= 397 * PageInfo.GetHashCode();
            hash ^= 397 * TotalCount.GetHashCode();

            return hash;
        }
    }
}
