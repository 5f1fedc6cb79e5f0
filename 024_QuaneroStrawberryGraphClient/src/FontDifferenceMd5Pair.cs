using System;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FontDifferenceMd5Pair : global::Quanero.Strawberry.GraphClient.State.IFontDifferenceMd5PairInfo, global::System.IEquatable<FontDifferenceMd5Pair>
    {
        private global::System.String _value_fromMd5;
        private global::System.Boolean _set_fromMd5;
        private global::System.String _value_toMd5;
        private global::System.Boolean _set_toMd5;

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

            return Equals((FontDifferenceMd5Pair)obj);
        }

        public virtual global::System.Boolean Equals(FontDifferenceMd5Pair? other)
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

            return FromMd5.Equals(other.FromMd5) && ToMd5.Equals(other.ToMd5);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hash = 5;

                hash ^= 397 * FromMd5.GetHashCode();

                hash ^= 397 * ToMd5.GetHashCode();

                return hash;
            }
        }

        public global::System.String FromMd5
        {
            get
            {
                return _value_fromMd5;
            }
            set
            {
                _set_fromMd5 = true;
                _value_fromMd5 = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFontDifferenceMd5PairInfo.IsFromMd5Set
            => _set_fromMd5;

        public global::System.String ToMd5
        {
            get
            {
                return _value_toMd5;
            }
            set
            {
                _set_toMd5 = true;
                _value_toMd5 = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFontDifferenceMd5PairInfo.IsToMd5Set
            => _set_toMd5;
    }
}
