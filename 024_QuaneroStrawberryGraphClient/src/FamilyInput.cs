using System;
using System.Linq;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FamilyInput : global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo, global::System.IEquatable<FamilyInput>
    {
        private global::System.Nullable<global::System.Boolean> _value_allVersions;
        private global::System.Boolean _set_allVersions;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_fontSenseIds;
        private global::System.Boolean _set_fontSenseIds;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_ids;
        private global::System.Boolean _set_ids;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_listIds;
        private global::System.Boolean _set_listIds;
        private global::System.Nullable<global::Quanero.Strawberry.GraphClient.ListType> _value_listType;
        private global::System.Boolean _set_listType;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_md5Hashes;
        private global::System.Boolean _set_md5Hashes;
        private global::System.String _value_name;
        private global::System.Boolean _set_name;
        private global::Quanero.Strawberry.GraphClient.PaginationInput _value_pagination;
        private global::System.Boolean _set_pagination;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_projectIds;
        private global::System.Boolean _set_projectIds;
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_psNames;
        private global::System.Boolean _set_psNames;
        private global::System.Nullable<global::System.Boolean> _value_returnAllVariations;
        private global::System.Boolean _set_returnAllVariations;
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.StyleInput> _value_styles;
        private global::System.Boolean _set_styles;
        private global::System.String _value_url;
        private global::System.Boolean _set_url;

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

            return Equals((FamilyInput)obj);
        }

        public virtual global::System.Boolean Equals(FamilyInput? other)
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

            return global::System.Object.Equals(AllVersions, other.AllVersions) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FontSenseIds, other.FontSenseIds) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Ids, other.Ids) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds) && (ListType is null && other.ListType is null || ListType is not null && other.ListType is not null && ListType.Equals(other.ListType)) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Md5Hashes, other.Md5Hashes) && (Name is null && other.Name is null || Name is not null && other.Name is not null && Name.Equals(other.Name)) && (Pagination is null && other.Pagination is null || Pagination is not null && other.Pagination is not null && Pagination.Equals(other.Pagination)) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ProjectIds, other.ProjectIds) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(PsNames, other.PsNames) && global::System.Object.Equals(ReturnAllVariations, other.ReturnAllVariations) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Styles, other.Styles) && (Url is null && other.Url is null || Url is not null && other.Url is not null && Url.Equals(other.Url));
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hash = 5;

                if (AllVersions is not null)
                {
                    hash ^= 397 * AllVersions.GetHashCode();
                }

                if (FontSenseIds is not null)
                {
                    foreach (var listItem in FontSenseIds)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (Ids is not null)
                {
                    foreach (var listItem in Ids)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (ListIds is not null)
                {
                    foreach (var listItem in ListIds)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (ListType is not null)
                {
                    hash ^= 397 * ListType.GetHashCode();
                }

                if (Md5Hashes is not null)
                {
                    foreach (var listItem in Md5Hashes)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (Name is not null)
                {
                    hash ^= 397 * Name.GetHashCode();
                }

                if (Pagination is not null)
                {
                    hash ^= 397 * Pagination.GetHashCode();
                }

                if (ProjectIds is not null)
                {
                    foreach (var listItem in ProjectIds)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (PsNames is not null)
                {
                    foreach (var listItem in PsNames)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (ReturnAllVariations is not null)
                {
                    hash ^= 397 * ReturnAllVariations.GetHashCode();
                }

                if (Styles is not null)
                {
                    foreach (var listItem in Styles)
                    {
                        hash ^= 397 * listItem.GetHashCode();
                    }
                }

                if (Url is not null)
                {
                    hash ^= 397 * Url.GetHashCode();
                }

                return hash;
            }
        }

        public global::System.Nullable<global::System.Boolean> AllVersions
        {
            get
            {
                return _value_allVersions;
            }
            set
            {
                _set_allVersions = true;
                _value_allVersions = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsAllVersionsSet
            => _set_allVersions;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> FontSenseIds
        {
            get
            {
                return _value_fontSenseIds;
            }
            set
            {
                _set_fontSenseIds = true;
                _value_fontSenseIds = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsFontSenseIdsSet
            => _set_fontSenseIds;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> Ids
        {
            get
            {
                return _value_ids;
            }
            set
            {
                _set_ids = true;
                _value_ids = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsIdsSet
            => _set_ids;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> ListIds
        {
            get
            {
                return _value_listIds;
            }
            set
            {
                _set_listIds = true;
                _value_listIds = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsListIdsSet
            => _set_listIds;

        public global::System.Nullable<global::Quanero.Strawberry.GraphClient.ListType> ListType
        {
            get
            {
                return _value_listType;
            }
            set
            {
                _set_listType = true;
                _value_listType = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsListTypeSet
            => _set_listType;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> Md5Hashes
        {
            get
            {
                return _value_md5Hashes;
            }
            set
            {
                _set_md5Hashes = true;
                _value_md5Hashes = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsMd5HashesSet
            => _set_md5Hashes;

        public global::System.String Name
        {
            get
            {
                return _value_name;
            }
            set
            {
                _set_name = true;
                _value_name = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsNameSet
            => _set_name;

        public global::Quanero.Strawberry.GraphClient.PaginationInput Pagination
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

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsPaginationSet
            => _set_pagination;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> ProjectIds
        {
            get
            {
                return _value_projectIds;
            }
            set
            {
                _set_projectIds = true;
                _value_projectIds = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsProjectIdsSet
            => _set_projectIds;

        public global::System.Collections.Generic.IReadOnlyList<global::System.String> PsNames
        {
            get
            {
                return _value_psNames;
            }
            set
            {
                _set_psNames = true;
                _value_psNames = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsPsNamesSet
            => _set_psNames;

        public global::System.Nullable<global::System.Boolean> ReturnAllVariations
        {
            get
            {
                return _value_returnAllVariations;
            }
            set
            {
                _set_returnAllVariations = true;
                _value_returnAllVariations = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsReturnAllVariationsSet
            => _set_returnAllVariations;

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.StyleInput> Styles
        {
            get
            {
                return _value_styles;
            }
            set
            {
                _set_styles = true;
                _value_styles = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsStylesSet
            => _set_styles;

        public global::System.String Url
        {
            get
            {
                return _value_url;
            }
            set
            {
                _set_url = true;
                _value_url = value;
            }
        }

        global::System.Boolean global::Quanero.Strawberry.GraphClient.State.IFamilyInputInfo.IsUrlSet
            => _set_url;
    }
}
