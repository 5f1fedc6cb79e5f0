/*
 * Represents a node of the web shape that holds only its GraphQL type name. It shares the Nodes_1
 * interface with the "_1" inventory desktop class, so both can sit in the same collection. Two
 * instances of this exact class are equal when their type names match ordinally.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1
        : global::System.IEquatable<
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1
        >,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        /// <summary>
        /// The type name is stored as given. A null would make Equals and GetHashCode throw, since
        /// both call methods on it.
        /// </summary>
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(
            string __typename
        )
        {
            this.__typename = __typename;
        }

        public global::System.String __typename { get; }

        public virtual global::System.Boolean Equals(
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1? other
        )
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

            // Once the null, reference and exact-type checks pass, the type-name string alone
            // decides equality.
            return __typename.Equals(other.__typename);
        }

        public override global::System.Boolean Equals(object? obj)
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

            return Equals(
                (GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1)
                    obj
            );
        }

        public override int GetHashCode()
        {
            var hashCode = 5;
            // The result is 5 XOR 397 times the type name's hash, so equal names give equal codes.
            hashCode ^= 397 * __typename.GetHashCode();

            return hashCode;
        }
    }
}
