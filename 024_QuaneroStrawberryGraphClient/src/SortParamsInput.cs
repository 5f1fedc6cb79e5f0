using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System.CodeDom.Compiler;
using System;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// SortParamsInput
    /// </summary>
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class SortParamsInput
        : ISortParamsInputInfo, global::System.IEquatable<SortParamsInput>
    {
        /// <summary>
        /// Sort field with value and unit type capitalized.
        /// </summary>
        private global::System.String _value_field = default!;
        private bool _set_field = false;

        /// <summary>
        /// Sort field with value and unit type capitalized.
        /// </summary>
        public global::System.String Field
        {
            get
            {
                return _value_field;
            }
            set
            {
                _set_field = true;
                _value_field = value;
            }
        }

        bool ISortParamsInputInfo.IsFieldSet => _set_field;

        /// <summary>
        /// Set sort ascending or descending
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.SortOrder _value_sortOrder = default!;
        private bool _set_sortOrder = false;

        /// <summary>
        /// Set sort ascending or descending
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.SortOrder SortOrder
        {
            get
            {
                return _value_sortOrder;
            }
            set
            {
                _set_sortOrder = true;
                _value_sortOrder = value;
            }
        }

        bool ISortParamsInputInfo.IsSortOrderSet => _set_sortOrder;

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

            return Equals((SortParamsInput)obj);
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
            SortParamsInput? other)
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

            if (Field.Equals(other.Field))
            {
                return SortOrder.Equals(other.SortOrder);
            }

            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::System.String>.Default.GetHashCode(Field!);
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::Quanero.Strawberry.GraphClient.SortOrder>.Default.GetHashCode(SortOrder!);

                return hashCode;
            }
        }

    }
}
