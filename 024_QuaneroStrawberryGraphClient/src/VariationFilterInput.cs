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
    public class VariationFilterInput
        : IVariationFilterInputInfo
        , IEquatable<VariationFilterInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<global::System.String>? _value_md5s;
        private bool _set_md5s;
        private global::System.String? _value_search;
        private bool _set_search;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String>? Md5s
        {
            get
            {
                return _value_md5s;
            }
            set
            {
                _set_md5s = true;
                _value_md5s = value;
            }
        }
        bool IVariationFilterInputInfo.IsMd5sSet => _set_md5s;

        public global::System.String? Search
        {
            get
            {
                return _value_search;
            }
            set
            {
                _set_search = true;
                _value_search = value;
            }
        }
        bool IVariationFilterInputInfo.IsSearchSet => _set_search;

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

            return Equals((VariationFilterInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(VariationFilterInput? other)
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

            return StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                Md5s,
                other.Md5s) &&
                (Search is null && other.Search is null ||
                Search is not null && Search.Equals(other.Search));
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                if (Md5s is not null)
                {
                    foreach (var element0 in Md5s)
                    {
                        hashCode ^= 397 * element0.GetHashCode();
                    }
                }

                if (Search is not null)
                {
                    hashCode ^= 397 * Search.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
