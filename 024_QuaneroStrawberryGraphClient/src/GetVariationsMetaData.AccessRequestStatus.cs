/*
 * Holds one immutable access-request result: a list of BYOFFontAccess values and an optional
 * requested flag, both set once by the constructor and readable through either of two interfaces.
 * Two instances are equal only when they have the same runtime type, their access lists pass
 * ComparisonHelper.SequenceEqual, and their flags match. GetHashCode uses the same two members, so
 * equal instances hash alike.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus
{
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus(
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess> accesses,
        bool? isAccessRequested)
    {
        Accesses = accesses;
        IsAccessRequested = isAccessRequested;
    }

    public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess> Accesses { get; }

    public bool? IsAccessRequested { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Comparing exact runtime types instead of testing with "is" means a derived-class
        // instance never equals an instance of this class, so a.Equals(b) and b.Equals(a) always
        // agree.
        if (other.GetType() != GetType())
        {
            return false;
        }

        // Object.Equals on two bool? values treats two nulls as equal and treats null against true
        // or false as unequal.
        return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
            Accesses, other.Accesses) &&
            global::System.Object.Equals(IsAccessRequested, other.IsAccessRequested);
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

        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            var hash = 5;

            // A null list adds nothing to the hash. Each element's term is combined with XOR, so
            // reordering the list leaves the hash unchanged.
            if (Accesses is not null)
            {
                foreach (var value in Accesses)
                {
                    hash ^= 397 * value.GetHashCode();
                }
            }
            // A bool hashes as 1 for true and 0 for false, so true adds 397 and false adds 0.
            // False and null therefore hash the same, but Equals still tells them apart.
            if (IsAccessRequested.HasValue)
            {
                hash ^= 397 * IsAccessRequested.GetHashCode();
            }

            return hash;
        }
    }
}
