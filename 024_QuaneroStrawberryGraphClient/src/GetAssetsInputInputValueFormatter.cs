using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetAssetsInputInputValueFormatter
        : IInputObjectFormatter
    {
        private IInputValueFormatter _assetAccessRightFormatter;
        private IInputValueFormatter _booleanFormatter;
        private IInputValueFormatter _uUIDFormatter;
        private IInputValueFormatter _assetLevelFormatter;
        private IInputValueFormatter _dateRangeInputFormatter;
        private IInputValueFormatter _paginationInputFormatter;
        private IInputValueFormatter _stringFormatter;
        private IInputValueFormatter _sharingTypeFormatter;
        private IInputValueFormatter _sortParamsInputFormatter;
        private IInputValueFormatter _projectStatusFormatter;
        private IInputValueFormatter _assetTypeFormatter;

        /// <inheritdoc />
        public string TypeName => "GetAssetsInput";

        /// <inheritdoc />
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _assetAccessRightFormatter
                = serializerResolver.GetInputValueFormatter(
                    "AssetAccessRight");
            _booleanFormatter
                = serializerResolver.GetInputValueFormatter(
                    "Boolean");
            _uUIDFormatter
                = serializerResolver.GetInputValueFormatter(
                    "UUID");
            _assetLevelFormatter
                = serializerResolver.GetInputValueFormatter(
                    "AssetLevel");
            _dateRangeInputFormatter
                = serializerResolver.GetInputValueFormatter(
                    "DateRangeInput");
            _paginationInputFormatter
                = serializerResolver.GetInputValueFormatter("PaginationInput");
            _stringFormatter
                = serializerResolver.GetInputValueFormatter(
                    "String");
            _sharingTypeFormatter
                = serializerResolver.GetInputValueFormatter(
                    "SharingType");
            _sortParamsInputFormatter
                = serializerResolver.GetInputValueFormatter(
                    "SortParamsInput");
            _projectStatusFormatter
                = serializerResolver.GetInputValueFormatter(
                    "ProjectStatus");
            _assetTypeFormatter
                = serializerResolver.GetInputValueFormatter(
                    "AssetType");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not GetAssetsInput original ||
                runtimeValue is not IGetAssetsInputInfo inputInfo)
            {
                throw new ArgumentException("runtimeValue");
            }

            var result = new List<KeyValuePair<string, object?>>();

            if (inputInfo.IsAccessRightsSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "accessRights",
                    FormatAccessRights(original.AccessRights)));
            }

            if (inputInfo.IsAllowFontAdditionsByCollaboratorsSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "allowFontAdditionsByCollaborators",
                    FormatAllowFontAdditionsByCollaborators(original.AllowFontAdditionsByCollaborators)));
            }

            if (inputInfo.IsAssetIdsSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "assetIds",
                    FormatAssetIds(original.AssetIds)));
            }

            if (inputInfo.IsAssetLevelSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "assetLevel",
                    FormatAssetLevel(original.AssetLevel)));
            }

            if (inputInfo.IsCreatedBySet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "createdBy",
                    FormatCreatedBy(original.CreatedBy)));
            }

            if (inputInfo.IsCreatedDateRangeSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "createdDateRange",
                    FormatCreatedDateRange(original.CreatedDateRange)));
            }

            if (inputInfo.IsExpiryDateRangeSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "expiryDateRange",
                    FormatExpiryDateRange(original.ExpiryDateRange)));
            }

            if (inputInfo.IsLastAccessedDateRangeSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "lastAccessedDateRange",
                    FormatLastAccessedDateRange(original.LastAccessedDateRange)));
            }

            if (inputInfo.IsPaginationSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "pagination",
                    FormatPagination(original.Pagination)));
            }

            if (inputInfo.IsSearchTermSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "searchTerm",
                    FormatSearchTerm(original.SearchTerm)));
            }

            if (inputInfo.IsSharingTypeSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "sharingType",
                    FormatSharingType(original.SharingType)));
            }

            if (inputInfo.IsSortSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "sort",
                    FormatSort(original.Sort)));
            }

            if (inputInfo.IsStatusSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "status",
                    FormatStatus(original.Status)));
            }

            if (inputInfo.IsTypesSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "types",
                    FormatTypes(original.Types)));
            }

            if (inputInfo.IsUpdatedDateRangeSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "updatedDateRange",
                    FormatUpdatedDateRange(original.UpdatedDateRange)));
            }

            return result;
        }

        /// <summary>
        /// [AssetAccessRight!]
        /// </summary>
        private object? FormatAccessRights(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.AssetAccessRight> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_assetAccessRightFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// Boolean
        /// </summary>
        private object? FormatAllowFontAdditionsByCollaborators(global::System.Nullable<global::System.Boolean> input)
        {
            if (!input.HasValue)
            {
                return input;
            }

            return _booleanFormatter.Format((object)input);
        }

        /// <summary>
        /// [UUID!]
        /// </summary>
        private object? FormatAssetIds(global::System.Collections.Generic.IReadOnlyList<global::System.Guid> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_uUIDFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// AssetLevel
        /// </summary>
        private object? FormatAssetLevel(global::System.Nullable<Quanero.Strawberry.GraphClient.AssetLevel> input)
        {
            if (!input.HasValue)
            {
                return input;
            }

            return _assetLevelFormatter.Format((object)input);
        }

        /// <summary>
        /// [UUID!]
        /// </summary>
        private object? FormatCreatedBy(global::System.Collections.Generic.IReadOnlyList<global::System.Guid> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_uUIDFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// DateRangeInput
        /// </summary>
        private object? FormatCreatedDateRange(Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _dateRangeInputFormatter.Format((object)input);
        }

        /// <summary>
        /// DateRangeInput
        /// </summary>
        private object? FormatExpiryDateRange(Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _dateRangeInputFormatter.Format((object)input);
        }

        /// <summary>
        /// DateRangeInput
        /// </summary>
        private object? FormatLastAccessedDateRange(Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _dateRangeInputFormatter.Format((object)input);
        }

        /// <summary>
        /// PaginationInput
        /// </summary>
        private object? FormatPagination(Quanero.Strawberry.GraphClient.PaginationInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _paginationInputFormatter.Format((object)input);
        }

        /// <summary>
        /// String
        /// </summary>
        private object? FormatSearchTerm(global::System.String input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((object)input);
        }

        /// <summary>
        /// [SharingType!]
        /// </summary>
        private object? FormatSharingType(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.SharingType> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_sharingTypeFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// SortParamsInput
        /// </summary>
        private object? FormatSort(Quanero.Strawberry.GraphClient.SortParamsInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _sortParamsInputFormatter.Format((object)input);
        }

        /// <summary>
        /// [ProjectStatus!]
        /// </summary>
        private object? FormatStatus(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.ProjectStatus> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_projectStatusFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// [AssetType!]
        /// </summary>
        private object? FormatTypes(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.AssetType> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {

                resultList.Add((object)_assetTypeFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// DateRangeInput
        /// </summary>
        private object? FormatUpdatedDateRange(Quanero.Strawberry.GraphClient.DateRangeInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _dateRangeInputFormatter.Format((object)input);
        }
    }
}
