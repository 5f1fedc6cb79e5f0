// Input objects (and their formatters) the operations take as variables.
#nullable enable
using System.Linq;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// GraphQL input object GetAssetsInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetAssetsInput : global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo, global::System.IEquatable<GetAssetsInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<AssetAccessRight>? _value_accessRights;
        /// <summary>
        /// Assigning null still sets this flag, so an explicit null differs from a field that was
        /// never assigned. Every field below follows the same pattern.
        /// </summary>
        private bool _set_accessRights;

        public global::System.Collections.Generic.IReadOnlyList<AssetAccessRight>? AccessRights
        {
            get => _value_accessRights;
            set
            {
                // Once set, the flag never clears. No member turns an assigned field back into an
                // omitted one.
                _set_accessRights = true;
                _value_accessRights = value;
            }
        }

        /// <summary>
        /// The flags are reachable only through IGetAssetsInputInfo, which keeps them off the
        /// public surface of the input.
        /// </summary>
        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsAccessRightsSet => _set_accessRights;

        private bool? _value_allowFontAdditionsByCollaborators;
        private bool _set_allowFontAdditionsByCollaborators;

        public bool? AllowFontAdditionsByCollaborators
        {
            get => _value_allowFontAdditionsByCollaborators;
            set
            {
                _set_allowFontAdditionsByCollaborators = true;
                _value_allowFontAdditionsByCollaborators = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsAllowFontAdditionsByCollaboratorsSet => _set_allowFontAdditionsByCollaborators;

        private global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? _value_assetIds;
        private bool _set_assetIds;

        public global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? AssetIds
        {
            get => _value_assetIds;
            set
            {
                _set_assetIds = true;
                _value_assetIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsAssetIdsSet => _set_assetIds;

        private AssetLevel? _value_assetLevel;
        private bool _set_assetLevel;

        public AssetLevel? AssetLevel
        {
            get => _value_assetLevel;
            set
            {
                _set_assetLevel = true;
                _value_assetLevel = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsAssetLevelSet => _set_assetLevel;

        private global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? _value_createdBy;
        private bool _set_createdBy;

        public global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? CreatedBy
        {
            get => _value_createdBy;
            set
            {
                _set_createdBy = true;
                _value_createdBy = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsCreatedBySet => _set_createdBy;

        private DateRangeInput? _value_createdDateRange;
        private bool _set_createdDateRange;

        public DateRangeInput? CreatedDateRange
        {
            get => _value_createdDateRange;
            set
            {
                _set_createdDateRange = true;
                _value_createdDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsCreatedDateRangeSet => _set_createdDateRange;

        private DateRangeInput? _value_expiryDateRange;
        private bool _set_expiryDateRange;

        public DateRangeInput? ExpiryDateRange
        {
            get => _value_expiryDateRange;
            set
            {
                _set_expiryDateRange = true;
                _value_expiryDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsExpiryDateRangeSet => _set_expiryDateRange;

        private DateRangeInput? _value_lastAccessedDateRange;
        private bool _set_lastAccessedDateRange;

        public DateRangeInput? LastAccessedDateRange
        {
            get => _value_lastAccessedDateRange;
            set
            {
                _set_lastAccessedDateRange = true;
                _value_lastAccessedDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsLastAccessedDateRangeSet => _set_lastAccessedDateRange;

        private PaginationInput? _value_pagination;
        private bool _set_pagination;

        public PaginationInput? Pagination
        {
            get => _value_pagination;
            set
            {
                _set_pagination = true;
                _value_pagination = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsPaginationSet => _set_pagination;

        private string? _value_searchTerm;
        private bool _set_searchTerm;

        public string? SearchTerm
        {
            get => _value_searchTerm;
            set
            {
                _set_searchTerm = true;
                _value_searchTerm = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsSearchTermSet => _set_searchTerm;

        private global::System.Collections.Generic.IReadOnlyList<SharingType>? _value_sharingType;
        private bool _set_sharingType;

        public global::System.Collections.Generic.IReadOnlyList<SharingType>? SharingType
        {
            get => _value_sharingType;
            set
            {
                _set_sharingType = true;
                _value_sharingType = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsSharingTypeSet => _set_sharingType;

        private SortParamsInput? _value_sort;
        private bool _set_sort;

        public SortParamsInput? Sort
        {
            get => _value_sort;
            set
            {
                _set_sort = true;
                _value_sort = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsSortSet => _set_sort;

        private global::System.Collections.Generic.IReadOnlyList<ProjectStatus>? _value_status;
        private bool _set_status;

        public global::System.Collections.Generic.IReadOnlyList<ProjectStatus>? Status
        {
            get => _value_status;
            set
            {
                _set_status = true;
                _value_status = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsStatusSet => _set_status;

        private global::System.Collections.Generic.IReadOnlyList<AssetType>? _value_types;
        private bool _set_types;

        public global::System.Collections.Generic.IReadOnlyList<AssetType>? Types
        {
            get => _value_types;
            set
            {
                _set_types = true;
                _value_types = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsTypesSet => _set_types;

        private DateRangeInput? _value_updatedDateRange;
        private bool _set_updatedDateRange;

        public DateRangeInput? UpdatedDateRange
        {
            get => _value_updatedDateRange;
            set
            {
                _set_updatedDateRange = true;
                _value_updatedDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetsInputInfo.IsUpdatedDateRangeSet => _set_updatedDateRange;

        /// <summary>
        /// Equality ignores the set flags. A field assigned null equals one never assigned, even
        /// though only the assigned one is sent.
        /// </summary>
        public virtual bool Equals(GetAssetsInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // List fields compare element by element and in order. Other fields use object.Equals,
            // so DateRangeInput, PaginationInput and SortParamsInput compare by their own Equals.
            return
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(AccessRights, other.AccessRights) &&
                object.Equals(AllowFontAdditionsByCollaborators, other.AllowFontAdditionsByCollaborators) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(AssetIds, other.AssetIds) &&
                object.Equals(AssetLevel, other.AssetLevel) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(CreatedBy, other.CreatedBy) &&
                object.Equals(CreatedDateRange, other.CreatedDateRange) &&
                object.Equals(ExpiryDateRange, other.ExpiryDateRange) &&
                object.Equals(LastAccessedDateRange, other.LastAccessedDateRange) &&
                object.Equals(Pagination, other.Pagination) &&
                object.Equals(SearchTerm, other.SearchTerm) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(SharingType, other.SharingType) &&
                object.Equals(Sort, other.Sort) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Status, other.Status) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Types, other.Types) &&
                object.Equals(UpdatedDateRange, other.UpdatedDateRange);
        }

        /// <summary>
        /// Objects of any other type, and null, are never equal to this input.
        /// </summary>
        public override bool Equals(object? obj) => obj is GetAssetsInput other && Equals(other);

        public override int GetHashCode()
        {
            // Multiplications may overflow and wrap; unchecked keeps that from throwing even in a
            // checked build.
            unchecked
            {
                // Every term is multiplied by the same 397 and combined by XOR. The hash therefore
                // ignores order, both within a list and across fields.
                int hash = 5;
                if (AccessRights is not null)
                {
                    foreach (var item in AccessRights)
                    {
                        // Equal terms cancel. [x, x] hashes like an empty list, and AssetIds [g]
                        // with CreatedBy [g] cancel each other. Equal inputs still hash alike,
                        // which is all Equals needs.
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                // Null adds 0, and so does false, because false hashes to 0. Null and false
                // therefore collide here, while Equals still tells them apart.
                hash ^= 397 * (AllowFontAdditionsByCollaborators?.GetHashCode() ?? 0);
                if (AssetIds is not null)
                {
                    foreach (var item in AssetIds)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (AssetLevel?.GetHashCode() ?? 0);
                if (CreatedBy is not null)
                {
                    foreach (var item in CreatedBy)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (CreatedDateRange?.GetHashCode() ?? 0);
                hash ^= 397 * (ExpiryDateRange?.GetHashCode() ?? 0);
                hash ^= 397 * (LastAccessedDateRange?.GetHashCode() ?? 0);
                hash ^= 397 * (Pagination?.GetHashCode() ?? 0);
                // A null and an empty SearchTerm hash differently but are never equal, so this
                // stays consistent.
                hash ^= 397 * (SearchTerm?.GetHashCode() ?? 0);
                if (SharingType is not null)
                {
                    foreach (var item in SharingType)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (Sort?.GetHashCode() ?? 0);
                if (Status is not null)
                {
                    foreach (var item in Status)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                // Types and Status are walked the same way. Enum items never hit the null
                // fallback, since an enum value is never null.
                if (Types is not null)
                {
                    foreach (var item in Types)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (UpdatedDateRange?.GetHashCode() ?? 0);
                // The seed of 5 survives only when every field is null or unset, or all terms
                // cancel.
                return hash;
            }
        }
    }

}
