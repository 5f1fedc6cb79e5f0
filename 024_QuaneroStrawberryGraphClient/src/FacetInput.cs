using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System.CodeDom.Compiler;
using System;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Filter facets by type.
    /// </summary>
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FacetInput
        : IFacetInputInfo, global::System.IEquatable<FacetInput>
    {
        /// <summary>
        /// Gets the type of font characteristic to get facets for. Leave blank to
        /// get all available
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.FacetType _value_type = default!;
        private bool _set_type = false;

        /// <summary>
        /// Gets the type of font characteristic to get facets for. Leave blank to
        /// get all available
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.FacetType Type
        {
            get
            {
                return _value_type;
            }
            set
            {
                _set_type = true;
                _value_type = value;
            }
        }

        bool IFacetInputInfo.IsTypeSet => _set_type;

        /// <summary>
        /// Gets values to filter facets by. For example if we are using a version
        /// facet then you can filter with: v3.00 and v4.00
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_values = default!;
        private bool _set_values = false;

        /// <summary>
        /// Gets values to filter facets by. For example if we are using a version
        /// facet then you can filter with: v3.00 and v4.00
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::System.String> Values
        {
            get
            {
                return _value_values;
            }
            set
            {
                _set_values = true;
                _value_values = value;
            }
        }

        bool IFacetInputInfo.IsValuesSet => _set_values;

        /// <summary>
        /// Determines whether the object has a given value.
        /// </summary>
        /// <param name="obj">
        /// The target object.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(
            global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FacetInput)obj);
        }

        /// <summary>
        /// Determines whether the object has a given value.
        /// </summary>
        /// <param name="other">
        /// The target object.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object;
        /// otherwise, false.
        /// </returns>
        public virtual global::System.Boolean Equals(
            FacetInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return global::System.Object.Equals(Type, other.Type)
                && global::StrawberryShake.Internal.ComparisonHelper
                    .SequenceEqual(Values, other.Values);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::Quanero.Strawberry.GraphClient.FacetType>.Default.GetHashCode(Type!);

                foreach (string element in Values)
                {
                    hashCode ^= 397 * element!.GetHashCode();
                }

                return hashCode;
            }
        }

    }
}
