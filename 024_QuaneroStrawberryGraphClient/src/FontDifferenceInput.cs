using System;
using System.Linq;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FontDifferenceInput : global::Quanero.Strawberry.GraphClient.State.IFontDifferenceInputInfo, global::System.IEquatable<FontDifferenceInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FontDifferenceMd5Pair> _value_pairs;
        private global::System.Boolean _set_pairs;

        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((FontDifferenceInput)obj);
        }

        public virtual global::System.Boolean Equals(FontDifferenceInput? other)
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

            return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Pairs, other.Pairs);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hash = 5;

                foreach (var listItem in Pairs)
                {
                    hash ^= 397 * listItem.GetHashCode();
                }

                return hash;
            }
        }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FontDifferenceMd5Pair> Pairs
        {
            get
            {
                return _value_pairs;
            }
            set
            {
                _set_pairs = true;
                _value_pairs = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFontDifferenceInputInfo.IsPairsSet
            => _set_pairs;
    }
}
