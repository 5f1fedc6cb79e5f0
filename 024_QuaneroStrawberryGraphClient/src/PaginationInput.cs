using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System.CodeDom.Compiler;
using System;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Pagination input.
    /// </summary>
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class PaginationInput
        : IPaginationInputInfo, global::System.IEquatable<PaginationInput>
    {
        /// <summary>
        /// Limit defines the maximum number of items to return.
        /// </summary>
        private global::System.Int32 _value_limit = default!;
        private bool _set_limit = false;

        /// <summary>
        /// Limit defines the maximum number of items to return.
        /// </summary>
        public global::System.Int32 Limit
        {
            get
            {
                return _value_limit;
            }
            set
            {
                _set_limit = true;
                _value_limit = value;
            }
        }

        bool IPaginationInputInfo.IsLimitSet => _set_limit;

        /// <summary>
        /// Skip define the number of items to skip from the beginning of the
        /// result set during pagination. This can be used to &quot;page&quot;
        /// through results.
        /// </summary>
        private global::System.Int32 _value_skip = default!;
        private bool _set_skip = false;

        /// <summary>
        /// Skip define the number of items to skip from the beginning of the
        /// result set during pagination. This can be used to &quot;page&quot;
        /// through results.
        /// </summary>
        public global::System.Int32 Skip
        {
            get
            {
                return _value_skip;
            }
            set
            {
                _set_skip = true;
                _value_skip = value;
            }
        }

        bool IPaginationInputInfo.IsSkipSet => _set_skip;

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

            return Equals((PaginationInput)obj);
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
            PaginationInput? other)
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

            return
                global::System.Object.Equals(Limit, other.Limit) &&
                global::System.Object.Equals(Skip, other.Skip);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::System.Int32>.Default.GetHashCode(Limit!);
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::System.Int32>.Default.GetHashCode(Skip!);

                return hashCode;
            }
        }

    }
}
