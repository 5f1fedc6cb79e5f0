/*
 * Holds a style classification made of an integer weight plus stretch and style strings. All three
 * are fixed at construction and readable through both the specific and the general classification
 * interface, and equality compares all three by value.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1
{
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1(
        int weight,
        string stretch,
        string style)
    {
        Weight = weight;
        Stretch = stretch;
        Style = style;
    }

    public int Weight { get; }

    public string Stretch { get; }

    public string Style { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1? other)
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

        // Weight is compared by value through Object.Equals. Stretch and Style use string.Equals,
        // which is ordinal and case-sensitive, and are dereferenced directly, so both must be
        // non-null.
        return global::System.Object.Equals(Weight, other.Weight) &&
            Stretch.Equals(other.Stretch) &&
            Style.Equals(other.Style);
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

        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // An int hashes to itself, so a Weight of 400 gives 397 * 400 = 158800. Then 5 ^
            // 158800 = 158805, because the low three bits of 158800 are zero. The Stretch and
            // Style terms are XORed in after that.
            var hash = 5;

            hash ^= 397 * Weight.GetHashCode();
            hash ^= 397 * Stretch.GetHashCode();
            hash ^= 397 * Style.GetHashCode();

            return hash;
        }
    }
}
