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
    public class GetVariationInput
        : IGetVariationInputInfo
        , IEquatable<GetVariationInput>
    {
        private Quanero.Strawberry.GraphClient.VariationFilterInput? _value_filter;
        private bool _set_filter;
        private Quanero.Strawberry.GraphClient.PaginationInput _value_pagination;
        private bool _set_pagination;
        private Quanero.Strawberry.GraphClient.VariationSortInput? _value_sort;
        private bool _set_sort;

        /// <summary>
        /// Optional variation filtering parameters
        /// </summary>
        public Quanero.Strawberry.GraphClient.VariationFilterInput? Filter
        {
            get
            {
                return _value_filter;
            }
            set
            {
                _set_filter = true;
                _value_filter = value;
            }
        }
        bool IGetVariationInputInfo.IsFilterSet => _set_filter;

        /// <summary>
        /// Pagination parameters
        /// </summary>
        public Quanero.Strawberry.GraphClient.PaginationInput Pagination
        {
            get
            {
                return _value_pagination;
            }
            set
            {
                _set_pagination = true;
                _value_pagination = value;
            }
        }
        bool IGetVariationInputInfo.IsPaginationSet => _set_pagination;

        /// <summary>
        /// Optional sorting parameters
        /// </summary>
        public Quanero.Strawberry.GraphClient.VariationSortInput? Sort
        {
            get
            {
                return _value_sort;
            }
            set
            {
                _set_sort = true;
                _value_sort = value;
            }
        }
        bool IGetVariationInputInfo.IsSortSet => _set_sort;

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

            return Equals((GetVariationInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(GetVariationInput? other)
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

            return (Filter is null && other.Filter is null ||
                Filter is not null && Filter.Equals(other.Filter)) &&
                (Pagination.Equals(other.Pagination)) &&
                (Sort is null && other.Sort is null ||
                Sort is not null && Sort.Equals(other.Sort));
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                if (Filter is not null)
                {
                    hashCode ^= 397 * Filter.GetHashCode();
                }

                hashCode ^= 397 * Pagination.GetHashCode();

                if (Sort is not null)
                {
                    hashCode ^= 397 * Sort.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
