using System;
using System.Linq;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class StyleInput : global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo, global::System.IEquatable<StyleInput>
    {
        private global::System.String? _value_id;
        private global::System.Boolean _set_id;
        private global::System.Nullable<global::System.Boolean> _value_matchVariation;
        private global::System.Boolean _set_matchVariation;
        private global::System.Nullable<global::System.Boolean> _value_onlyDefault;
        private global::System.Boolean _set_onlyDefault;
        private global::Quanero.Strawberry.GraphClient.PaginationInput? _value_pagination;
        private global::System.Boolean _set_pagination;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String>? _value_styleIds;
        private global::System.Boolean _set_styleIds;
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.VariationInput>? _value_variations;
        private global::System.Boolean _set_variations;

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

            return Equals((StyleInput)obj);
        }

        public virtual global::System.Boolean Equals(StyleInput? other)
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

            return (Id is null && other.Id is null || Id is not null && other.Id is not null && Id.Equals(other.Id)) && global::System.Object.Equals(MatchVariation, other.MatchVariation) && global::System.Object.Equals(OnlyDefault, other.OnlyDefault) && (Pagination is null && other.Pagination is null || Pagination is not null && other.Pagination is not null && Pagination.Equals(other.Pagination)) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(StyleIds, other.StyleIds) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Variations, other.Variations);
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

                if (MatchVariation is not null)
                {
                    hash ^= 397 * MatchVariation.GetHashCode();
                }

                if (OnlyDefault is not null)
                {
                    hash ^= 397 * OnlyDefault.GetHashCode();
                }

                if (Pagination is not null)
                {
                    hash ^= 397 * Pagination.GetHashCode();
                }

                if (StyleIds is not null)
                {
                    foreach (var listItem in StyleIds)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (Variations is not null)
                {
                    foreach (var listItem in Variations)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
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

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsIdSet
            => _set_id;

        public global::System.Nullable<global::System.Boolean> MatchVariation
        {
            get
            {
                return _value_matchVariation;
            }
            set
            {
                _set_matchVariation = true;
                _value_matchVariation = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsMatchVariationSet
            => _set_matchVariation;

        public global::System.Nullable<global::System.Boolean> OnlyDefault
        {
            get
            {
                return _value_onlyDefault;
            }
            set
            {
                _set_onlyDefault = true;
                _value_onlyDefault = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsOnlyDefaultSet
            => _set_onlyDefault;

        public global::Quanero.Strawberry.GraphClient.PaginationInput? Pagination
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

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsPaginationSet
            => _set_pagination;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String>? StyleIds
        {
            get
            {
                return _value_styleIds;
            }
            set
            {
                _set_styleIds = true;
                _value_styleIds = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsStyleIdsSet
            => _set_styleIds;

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.VariationInput>? Variations
        {
            get
            {
                return _value_variations;
            }
            set
            {
                _set_variations = true;
                _value_variations = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo.IsVariationsSet
            => _set_variations;
    }
}
