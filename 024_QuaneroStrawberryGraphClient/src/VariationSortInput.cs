using System;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;
using StrawberryShake;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient.State;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class VariationSortInput
        : IVariationSortInputInfo
        , IEquatable<VariationSortInput>
    {
        private Quanero.Strawberry.GraphClient.VariationSortField _value_field;
        private bool _set_field;
        private Quanero.Strawberry.GraphClient.SortOrder _value_order;
        private bool _set_order;

        public Quanero.Strawberry.GraphClient.VariationSortField Field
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
        bool IVariationSortInputInfo.IsFieldSet => _set_field;

        public Quanero.Strawberry.GraphClient.SortOrder Order
        {
            get
            {
                return _value_order;
            }
            set
            {
                _set_order = true;
                _value_order = value;
            }
        }
        bool IVariationSortInputInfo.IsOrderSet => _set_order;

        /// <inheritdoc />
        public override bool Equals(object? obj)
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

            return Equals((VariationSortInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(VariationSortInput? other)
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

            return (Field.Equals(other.Field)) &&
                (Order.Equals(other.Order));
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * Field.GetHashCode();
                hashCode ^= 397 * Order.GetHashCode();

                return hashCode;
            }
        }
    }
}
