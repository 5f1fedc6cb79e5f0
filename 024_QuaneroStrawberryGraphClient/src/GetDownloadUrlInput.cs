using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System.CodeDom.Compiler;
using System;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Activation information.
    /// </summary>
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetDownloadUrlInput
        : IGetDownloadUrlInputInfo
            , global::System.IEquatable<GetDownloadUrlInput>
    {
        /// <summary>
        /// Gets the type of font file needed, OTF (active), TTF (active), WEB,
        /// or WORK.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.ActivationType _value_type = default!;
        private bool _set_type = false;

        /// <summary>
        /// Gets the type of font file needed, OTF (active), TTF (active), WEB,
        /// or WORK.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ActivationType Type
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

        bool IGetDownloadUrlInputInfo.IsTypeSet => _set_type;

        /// <summary>
        /// Gets the standard MD5 hashes for a font file.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_md5s = default!;
        private bool _set_md5s = false;

        /// <summary>
        /// Gets the standard MD5 hashes for a font file.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::System.String> Md5s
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

        bool IGetDownloadUrlInputInfo.IsMd5sSet => _set_md5s;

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

            return Equals((GetDownloadUrlInput)obj);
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
            GetDownloadUrlInput? other)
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
                    .SequenceEqual(Md5s, other.Md5s);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * global::System.Collections.Generic.EqualityComparer<global::Quanero.Strawberry.GraphClient.ActivationType>.Default.GetHashCode(Type!);

                foreach (string element in Md5s)
                {
                    hashCode ^= 397 * element!.GetHashCode();
                }

                return hashCode;
            }
        }

    }
}
