/*
 * Represents one page of variation results: a type name, a list of variation nodes, page info and
 * a total count, all fixed at construction. It matches the VariationConnection class member for
 * member, except that Nodes and PageInfo use the _1 interfaces and the class is exposed through
 * its own pair of _1 interfaces. Equals and GetHashCode cover all four members, handing the node
 * list to ComparisonHelper.SequenceEqual and the page info to its own Equals.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1
{
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1(
        string __typename,
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> nodes,
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 pageInfo,
        int totalCount)
    {
        this.__typename = __typename;
        Nodes = nodes;
        PageInfo = pageInfo;
        TotalCount = totalCount;
    }

    public string __typename { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

    public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 PageInfo { get; }

    public int TotalCount { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1? other)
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

        // __typename and PageInfo are called without null checks, so both must be set. TotalCount
        // is boxed through Object.Equals, which for two ints is a plain value comparison.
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

        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // Take a __typename hash h, nodes with hashes n1 and n2, a page-info hash p and a
            // TotalCount of 4. The result is 5 ^ 397h ^ 397n1 ^ 397n2 ^ 397p ^ 1588, since 397 * 4
            // = 1588, and unchecked lets each product wrap.
            var hash = 5;

            hash ^= 397 * __typename.GetHashCode();

            // A null list contributes nothing, and because XOR ignores order, reordering the nodes
            // does not change the hash.
            if (Nodes is not null)
            {
                foreach (var value in Nodes)
                {
                    hash ^= 397 * value.GetHashCode();
                }
            }

            // PageInfo is hashed without a null check, in line with the direct PageInfo.Equals
            // call in Equals.
            hash ^= 397 * PageInfo.GetHashCode();
            hash ^= 397 * TotalCount.GetHashCode();

            return hash;
        }
    }
}
