using System;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class VariationInput : global::Quanero.Strawberry.GraphClient.State.IVariationInputInfo, global::System.IEquatable<VariationInput>
    {
        private global::System.String? _value_id;
        private global::System.Boolean _set_id;
        private global::System.String? _value_md5;
        private global::System.Boolean _set_md5;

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

            return Equals((VariationInput)obj);
        }

        public virtual global::System.Boolean Equals(VariationInput? other)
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

            return (Id is null && other.Id is null || Id is not null && other.Id is not null && Id.Equals(other.Id)) && (Md5 is null && other.Md5 is null || Md5 is not null && other.Md5 is not null && Md5.Equals(other.Md5));
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hash = 5;

                if (Id is not null)
                {
                    hash ^= 397 * Id.GetHashCode();
                }

                if (Md5 is not null)
                {
                    hash ^= 397 * Md5.GetHashCode();
                }

                return hash;
            }
        }

        public global::System.String? Id
        {
            get
            {
                return _value_id;
            }
            set
            {
                _set_id = true;
                _value_id = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IVariationInputInfo.IsIdSet
            => _set_id;

        public global::System.String? Md5
        {
            get
            {
                return _value_md5;
            }
            set
            {
                _set_md5 = true;
                _value_md5 = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IVariationInputInfo.IsMd5Set
            => _set_md5;
    }
}
