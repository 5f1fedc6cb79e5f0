using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient.State;

namespace Quanero.Strawberry.GraphClient {
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetAssetInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _uUIDFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _assetTypeFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _dateRangeInputFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _facetInputFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _sharingTypeFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _sortParamsInputFormatter;

        public global::System.String TypeName => "GetAssetInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _uUIDFormatter = serializerResolver.GetInputValueFormatter("UUID");
            _assetTypeFormatter = serializerResolver.GetInputValueFormatter("AssetType");
            _dateRangeInputFormatter = serializerResolver.GetInputValueFormatter("DateRangeInput");
            _facetInputFormatter = serializerResolver.GetInputValueFormatter("FacetInput");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _sharingTypeFormatter = serializerResolver.GetInputValueFormatter("SharingType");
            _sortParamsInputFormatter = serializerResolver.GetInputValueFormatter("SortParamsInput");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }
            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.GetAssetInput Value_ || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo ValueInfo_)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }
            var Fields_ = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object>>();
            if (ValueInfo_.IsAssetIdSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("assetId", FormatAssetId(Value_.AssetId)));
            }
            if (ValueInfo_.IsAssetTypeSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("assetType", FormatAssetType(Value_.AssetType)));
            }
            if (ValueInfo_.IsChildAssetTypesSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("childAssetTypes", FormatChildAssetTypes(Value_.ChildAssetTypes)));
            }
            if (ValueInfo_.IsCreatedBySet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("createdBy", FormatCreatedBy(Value_.CreatedBy)));
            }
            if (ValueInfo_.IsCreatedDateRangeSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("createdDateRange", FormatCreatedDateRange(Value_.CreatedDateRange)));
            }
            if (ValueInfo_.IsFacetsSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("facets", FormatFacets(Value_.Facets)));
            }
            if (ValueInfo_.IsFamilyIdSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("familyId", FormatFamilyId(Value_.FamilyId)));
            }
            if (ValueInfo_.IsFlattenSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("flatten", FormatFlatten(Value_.Flatten)));
            }
            if (ValueInfo_.IsIncludeAllStylesSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("includeAllStyles", FormatIncludeAllStyles(Value_.IncludeAllStyles)));
            }
            if (ValueInfo_.IsIncludeFacetsSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("includeFacets", FormatIncludeFacets(Value_.IncludeFacets)));
            }
            if (ValueInfo_.IsPaginationSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("pagination", FormatPagination(Value_.Pagination)));
            }
            if (ValueInfo_.IsQuerySet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("query", FormatQuery(Value_.Query)));
            }
            if (ValueInfo_.IsSearchTermSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("searchTerm", FormatSearchTerm(Value_.SearchTerm)));
            }
            if (ValueInfo_.IsSharingTypeSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("sharingType", FormatSharingType(Value_.SharingType)));
            }
            if (ValueInfo_.IsSortSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("sort", FormatSort(Value_.Sort)));
            }
            if (ValueInfo_.IsUpdatedDateRangeSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("updatedDateRange", FormatUpdatedDateRange(Value_.UpdatedDateRange)));
            }
            return Fields_;
        }

        private object FormatAssetId(global::System.Guid input)
        {
            return _uUIDFormatter.Format(input)!;
        }

        private object FormatAssetType(global::Quanero.Strawberry.GraphClient.AssetType input)
        {
            return _assetTypeFormatter.Format(input)!;
        }

        private object? FormatChildAssetTypes(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.AssetType> input)
        {
            if (input == null)
            {
                return input;
            }
            var list_ = new global::System.Collections.Generic.List<object>();
            foreach (var input_elm in input)
            {
                list_.Add(_assetTypeFormatter.Format(input_elm)!);
            }
            return list_;
        }

        private object? FormatCreatedBy(global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? input)
        {
            if (input == null)
            {
                return input;
            }
            var list_ = new global::System.Collections.Generic.List<object>();
            foreach (var input_elm in input)
            {
                list_.Add(_uUIDFormatter.Format(input_elm)!);
            }
            return list_;
        }

        private object? FormatCreatedDateRange(global::Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input == null)
            {
                return input;
            }
            return _dateRangeInputFormatter.Format(input);
        }

        private object? FormatFacets(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FacetInput>? input)
        {
            if (input == null)
            {
                return input;
            }
            var list_ = new global::System.Collections.Generic.List<object>();
            foreach (var input_elm in input)
            {
                if (input_elm == null)
                {
                    throw new System.ArgumentNullException("input_elm");
                }
                list_.Add(_facetInputFormatter.Format(input_elm)!);
            }
            return list_;
        }

        private object? FormatFamilyId(string? input)
        {
            if (input == null)
            {
                return input;
            }
            return _iDFormatter.Format(input);
        }

        private object? FormatFlatten(bool? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _booleanFormatter.Format(input);
        }

        private object? FormatIncludeAllStyles(bool? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _booleanFormatter.Format(input);
        }

        private object? FormatIncludeFacets(bool? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _booleanFormatter.Format(input);
        }

        private object? FormatPagination(global::Quanero.Strawberry.GraphClient.PaginationInput input)
        {
            if (input == null)
            {
                return input;
            }
            return _paginationInputFormatter.Format(input);
        }

        private object? FormatQuery(string? input)
        {
            if (input == null)
            {
                return input;
            }
            return _stringFormatter.Format(input);
        }

        private object? FormatSearchTerm(string? input)
        {
            if (input == null)
            {
                return input;
            }
            return _stringFormatter.Format(input);
        }

        private object? FormatSharingType(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.SharingType>? input)
        {
            if (input == null)
            {
                return input;
            }
            var list_ = new global::System.Collections.Generic.List<object>();
            foreach (var input_elm in input)
            {
                list_.Add(_sharingTypeFormatter.Format(input_elm)!);
            }
            return list_;
        }

        private object? FormatSort(global::Quanero.Strawberry.GraphClient.SortParamsInput input)
        {
            if (input == null)
            {
                return input;
            }
            return _sortParamsInputFormatter.Format(input);
        }

        private object? FormatUpdatedDateRange(global::Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input == null)
            {
                return input;
            }
            return _dateRangeInputFormatter.Format(input);
        }
    }
}

namespace Quanero.Strawberry.GraphClient {
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetAssetInput : global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo, global::System.IEquatable<global::Quanero.Strawberry.GraphClient.GetAssetInput>
    {
        private global::System.Guid _value_assetId;

        private bool _set_assetId;

        private global::Quanero.Strawberry.GraphClient.AssetType _value_assetType;

        private bool _set_assetType;

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.AssetType> _value_childAssetTypes;

        private bool _set_childAssetTypes;

        private global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? _value_createdBy;

        private bool _set_createdBy;

        private global::Quanero.Strawberry.GraphClient.DateRangeInput _value_createdDateRange;

        private bool _set_createdDateRange;

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FacetInput>? _value_facets;

        private bool _set_facets;

        private string? _value_familyId;

        private bool _set_familyId;

        private bool? _value_flatten;

        private bool _set_flatten;

        private bool? _value_includeAllStyles;

        private bool _set_includeAllStyles;

        private bool? _value_includeFacets;

        private bool _set_includeFacets;

        private global::Quanero.Strawberry.GraphClient.PaginationInput _value_pagination;

        private bool _set_pagination;

        private string? _value_query;

        private bool _set_query;

        private string? _value_searchTerm;

        private bool _set_searchTerm;

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.SharingType> _value_sharingType;

        private bool _set_sharingType;

        private global::Quanero.Strawberry.GraphClient.SortParamsInput? _value_sort;

        private bool _set_sort;

        private global::Quanero.Strawberry.GraphClient.DateRangeInput? _value_updatedDateRange;

        private bool _set_updatedDateRange;

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((global::Quanero.Strawberry.GraphClient.GetAssetInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(global::Quanero.Strawberry.GraphClient.GetAssetInput? other)
        {
            if (other == null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != this.GetType())
            {
                return false;
            }

            if (this.AssetId.Equals(other.AssetId) && this.AssetType.Equals(other.AssetType) && StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ChildAssetTypes, other.ChildAssetTypes) && StrawberryShake.Internal.ComparisonHelper.SequenceEqual(CreatedBy, other.CreatedBy) && (this.CreatedDateRange == null && other.CreatedDateRange == null || this.CreatedDateRange != null && this.CreatedDateRange.Equals(other.CreatedDateRange)) && StrawberryShake.Internal.ComparisonHelper.SequenceEqual(this.Facets, other.Facets) && (this.FamilyId == null && other.FamilyId == null || this.FamilyId != null && this.FamilyId.Equals(other.FamilyId)) && object.Equals(this.Flatten, other.Flatten) && object.Equals(this.IncludeAllStyles, other.IncludeAllStyles) && object.Equals(this.IncludeFacets, other.IncludeFacets) && (this.Pagination == null && other.Pagination == null || this.Pagination != null && this.Pagination.Equals(other.Pagination)) && (this.Query == null && other.Query == null || this.Query != null && this.Query.Equals(other.Query)) && (this.SearchTerm == null && other.SearchTerm == null || this.SearchTerm != null && this.SearchTerm.Equals(other.SearchTerm)) && StrawberryShake.Internal.ComparisonHelper.SequenceEqual(this.SharingType, other.SharingType) && (this.Sort == null && other.Sort == null || this.Sort != null && this.Sort.Equals(other.Sort)) && (this.UpdatedDateRange == null && other.UpdatedDateRange == null || this.UpdatedDateRange != null && this.UpdatedDateRange.Equals(other.UpdatedDateRange)))
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * this.AssetId.GetHashCode();
                hashCode ^= 397 * this.AssetType.GetHashCode();
                if (ChildAssetTypes != null)
                {
                    foreach (var item_ in ChildAssetTypes)
                    {
                        hashCode ^= 397 * item_.GetHashCode();
                    }
                }
                if (CreatedBy != null)
                {
                    foreach (var item_ in CreatedBy)
                    {
                        hashCode ^= 397 * item_.GetHashCode();
                    }
                }
                if (CreatedDateRange != null)
                {
                    hashCode ^= 397 * CreatedDateRange.GetHashCode();
                }
                if (Facets != null)
                {
                    foreach (var item_ in Facets)
                    {
                        hashCode ^= 397 * item_.GetHashCode();
                    }
                }
                if (FamilyId != null)
                {
                    hashCode ^= 397 * FamilyId.GetHashCode();
                }
                if (Flatten != null)
                {
                    hashCode ^= 397 * Flatten.GetHashCode();
                }
                if (IncludeAllStyles != null)
                {
                    hashCode ^= 397 * IncludeAllStyles.GetHashCode();
                }
                if (IncludeFacets != null)
                {
                    hashCode ^= 397 * IncludeFacets.GetHashCode();
                }
                if (Pagination != null)
                {
                    hashCode ^= 397 * Pagination.GetHashCode();
                }
                if (Query != null)
                {
                    hashCode ^= 397 * Query.GetHashCode();
                }
                if (SearchTerm != null)
                {
                    hashCode ^= 397 * SearchTerm.GetHashCode();
                }
                if (this.SharingType != null)
                {
                    foreach (var item_ in this.SharingType)
                    {
                        hashCode ^= 397 * item_.GetHashCode();
                    }
                }
                if (this.Sort != null)
                {
                    hashCode ^= 397 * Sort.GetHashCode();
                }
                if (this.UpdatedDateRange != null)
                {
                    hashCode ^= 397 * UpdatedDateRange.GetHashCode();
                }
                return hashCode;
            }
        }

        public global::System.Guid AssetId
        {
            get
            {
                return _value_assetId;
            }
            set
            {
                _set_assetId = true;
                _value_assetId = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsAssetIdSet => _set_assetId;

        public global::Quanero.Strawberry.GraphClient.AssetType AssetType
        {
            get
            {
                return _value_assetType;
            }
            set
            {
                _set_assetType = true;
                _value_assetType = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsAssetTypeSet => _set_assetType;

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.AssetType> ChildAssetTypes
        {
            get
            {
                return _value_childAssetTypes;
            }
            set
            {
                _set_childAssetTypes = true;
                _value_childAssetTypes = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsChildAssetTypesSet => _set_childAssetTypes;

        public global::System.Collections.Generic.IReadOnlyList<global::System.Guid>? CreatedBy
        {
            get
            {
                return _value_createdBy;
            }
            set
            {
                _set_createdBy = true;
                _value_createdBy = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsCreatedBySet => _set_createdBy;

        public global::Quanero.Strawberry.GraphClient.DateRangeInput? CreatedDateRange
        {
            get
            {
                return _value_createdDateRange;
            }
            set
            {
                _set_createdDateRange = true;
                _value_createdDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsCreatedDateRangeSet => _set_createdDateRange;

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FacetInput>? Facets
        {
            get
            {
                return _value_facets;
            }
            set
            {
                _set_facets = true;
                _value_facets = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsFacetsSet => _set_facets;

        public string? FamilyId
        {
            get
            {
                return _value_familyId;
            }
            set
            {
                _set_familyId = true;
                _value_familyId = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsFamilyIdSet => _set_familyId;

        public bool? Flatten
        {
            get
            {
                return _value_flatten;
            }
            set
            {
                _set_flatten = true;
                _value_flatten = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsFlattenSet => _set_flatten;

        public bool? IncludeAllStyles
        {
            get
            {
                return _value_includeAllStyles;
            }
            set
            {
                _set_includeAllStyles = true;
                _value_includeAllStyles = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsIncludeAllStylesSet => _set_includeAllStyles;

        public bool? IncludeFacets
        {
            get
            {
                return _value_includeFacets;
            }
            set
            {
                _set_includeFacets = true;
                _value_includeFacets = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsIncludeFacetsSet => _set_includeFacets;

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

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsPaginationSet => _set_pagination;

        public string? Query
        {
            get
            {
                return _value_query;
            }
            set
            {
                _set_query = true;
                _value_query = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsQuerySet => _set_query;

        public string? SearchTerm
        {
            get
            {
                return _value_searchTerm;
            }
            set
            {
                _set_searchTerm = true;
                _value_searchTerm = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsSearchTermSet => _set_searchTerm;

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.SharingType> SharingType
        {
            get
            {
                return _value_sharingType;
            }
            set
            {
                _set_sharingType = true;
                _value_sharingType = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsSharingTypeSet => _set_sharingType;

        public global::Quanero.Strawberry.GraphClient.SortParamsInput? Sort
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

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsSortSet => _set_sort;

        public global::Quanero.Strawberry.GraphClient.DateRangeInput? UpdatedDateRange
        {
            get
            {
                return _value_updatedDateRange;
            }
            set
            {
                _set_updatedDateRange = true;
                _value_updatedDateRange = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetAssetInputInfo.IsUpdatedDateRangeSet => _set_updatedDateRange;
    }

    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DateRangeInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _dateTimeFormatter;

        public global::System.String TypeName => "DateRangeInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _dateTimeFormatter = serializerResolver.GetInputValueFormatter("DateTime");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }
            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.DateRangeInput Value_ || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo ValueInfo_)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }
            var Fields_ = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object>>();
            if (ValueInfo_.IsEndDateSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("endDate", FormatEndDate(Value_.EndDate)));
            }
            if (ValueInfo_.IsFromSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("from", FormatFrom(Value_.From)));
            }
            if (ValueInfo_.IsStartDateSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("startDate", FormatStartDate(Value_.StartDate)));
            }
            if (ValueInfo_.IsToSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("to", FormatTo(Value_.To)));
            }
            return Fields_;
        }

        private object? FormatEndDate(global::System.DateTimeOffset? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _dateTimeFormatter.Format(input.Value)!;
        }

        private object? FormatFrom(global::System.DateTimeOffset? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _dateTimeFormatter.Format(input.Value)!;
        }

        private object? FormatStartDate(global::System.DateTimeOffset? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _dateTimeFormatter.Format(input.Value)!;
        }

        private object? FormatTo(global::System.DateTimeOffset? input)
        {
            if (!input.HasValue)
            {
                return input;
            }
            return _dateTimeFormatter.Format(input.Value)!;
        }
    }

    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DateRangeInput : global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo, global::System.IEquatable<global::Quanero.Strawberry.GraphClient.DateRangeInput>
    {
        private global::System.DateTimeOffset? _value_endDate;

        private bool _set_endDate;

        private global::System.DateTimeOffset? _value_from;

        private bool _set_from;

        private global::System.DateTimeOffset? _value_startDate;

        private bool _set_startDate;

        private global::System.DateTimeOffset? _value_to;

        private bool _set_to;

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((global::Quanero.Strawberry.GraphClient.DateRangeInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(global::Quanero.Strawberry.GraphClient.DateRangeInput? other)
        {
            if (other == null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != this.GetType())
            {
                return false;
            }

            if ((!EndDate.HasValue && !other.EndDate.HasValue || EndDate.HasValue && EndDate.Equals(other.EndDate)) && (!From.HasValue && !other.From.HasValue || From.HasValue && From.Equals(other.From)) && (!StartDate.HasValue && !other.StartDate.HasValue || StartDate.HasValue && StartDate.Equals(other.StartDate)) && (!To.HasValue && !other.To.HasValue || To.HasValue && To.Equals(other.To)))
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                if (EndDate != null)
                {
                    hashCode ^= 397 * EndDate.GetHashCode();
                }
                if (From != null)
                {
                    hashCode ^= 397 * From.GetHashCode();
                }
                if (StartDate != null)
                {
                    hashCode ^= 397 * StartDate.GetHashCode();
                }
                if (To != null)
                {
                    hashCode ^= 397 * To.GetHashCode();
                }
                return hashCode;
            }
        }

        public global::System.DateTimeOffset? EndDate
        {
            get
            {
                return _value_endDate;
            }
            set
            {
                _set_endDate = true;
                _value_endDate = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo.IsEndDateSet => _set_endDate;

        public global::System.DateTimeOffset? From
        {
            get
            {
                return _value_from;
            }
            set
            {
                _set_from = true;
                _value_from = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo.IsFromSet => _set_from;

        public global::System.DateTimeOffset? StartDate
        {
            get
            {
                return _value_startDate;
            }
            set
            {
                _set_startDate = true;
                _value_startDate = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo.IsStartDateSet => _set_startDate;

        public global::System.DateTimeOffset? To
        {
            get
            {
                return _value_to;
            }
            set
            {
                _set_to = true;
                _value_to = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IDateRangeInputInfo.IsToSet => _set_to;
    }

    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FacetInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _facetTypeFormatter;

        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public global::System.String TypeName => "FacetInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _facetTypeFormatter = serializerResolver.GetInputValueFormatter("FacetType");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }
            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.FacetInput Value_ || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IFacetInputInfo ValueInfo_)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }
            var Fields_ = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object>>();
            if (ValueInfo_.IsTypeSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("type", FormatType(Value_.Type)));
            }
            if (ValueInfo_.IsValuesSet)
            {
                Fields_.Add(new global::System.Collections.Generic.KeyValuePair<System.String, System.Object?>("values", FormatValues(Value_.Values)));
            }
            return Fields_;
        }

        private object FormatType(global::Quanero.Strawberry.GraphClient.FacetType input)
        {
            return _facetTypeFormatter.Format(input)!;
        }

        private object FormatValues(global::System.Collections.Generic.IReadOnlyList<string> input)
        {
            if (input == null)
            {
                throw new System.ArgumentNullException("input");
            }
            var list_ = new global::System.Collections.Generic.List<object>();
            foreach (var input_elm in input)
            {
                if (input_elm == null)
                {
                    throw new System.ArgumentNullException("input_elm");
                }
                list_.Add(_stringFormatter.Format(input_elm)!);
            }
            return list_;
        }
    }
}
