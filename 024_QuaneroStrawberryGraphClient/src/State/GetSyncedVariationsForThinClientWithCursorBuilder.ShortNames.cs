using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsForThinClientWithCursorBuilder
        : OperationResultBuilder<IGetSyncedVariationsForThinClientWithCursorResult>
    {
        private readonly ILeafValueParser<string, string> _iDParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, string> _stringParser;

        public GetSyncedVariationsForThinClientWithCursorBuilder(
            IOperationResultDataFactory<IGetSyncedVariationsForThinClientWithCursorResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ??
                throw new ArgumentNullException(nameof(resultDataFactory));
            _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ??
                throw new ArgumentException("No serializer for type `ID` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??
                throw new ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??
                throw new ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??
                throw new ArgumentException("No serializer for type `String` found.");
        }

        protected override IOperationResultDataFactory<IGetSyncedVariationsForThinClientWithCursorResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            return new GetSyncedVariationsForThinClientWithCursorResultInfo
            (
                Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(obj
                    .GetPropertyOrNull("getSyncedVariationsWithCursor"))
            );
        }

        private VariationConnectionWithCursorData? Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("VariationConnectionWithCursor", StringComparison.Ordinal) ?? false)
            {
                return new VariationConnectionWithCursorData
                (
                    __typename: typename!,
                    totalCount: Deserialize_NonNullableInt32(obj
                        .GetPropertyOrNull("totalCount")),
                    pageInfo: Deserialize_NonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(obj
                        .GetPropertyOrNull("pageInfo")),
                    nodes: Deserialize_IVariationDataNonNullableArray(obj
                        .GetPropertyOrNull("nodes"))
                );
            }

            throw new NotSupportedException();
        }

        private int Deserialize_NonNullableInt32(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        private PageInfoWithCursorData Deserialize_NonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("PageInfoWithCursor", StringComparison.Ordinal) ?? false)
            {
                return new PageInfoWithCursorData
                (
                    __typename: typename!,
                    hasNextPage: Deserialize_NonNullableBoolean(obj
                        .GetPropertyOrNull("hasNextPage")),
                    after: Deserialize_NonNullableInt32(obj
                        .GetPropertyOrNull("after"))
                );
            }

            throw new NotSupportedException();
        }

        private bool Deserialize_NonNullableBoolean(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean())!;
        }

        private IReadOnlyList<IVariationData>? Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_1 = new List<IVariationData>();

            foreach (JsonElement item_1 in obj.Value.EnumerateArray())
            {
                list_1.Add(Deserialize_NonNullableIVariationData(item_1)!);
            }

            return list_1;
        }

        private IVariationData? Deserialize_NonNullableIVariationData(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InventoryDesktopVariation", StringComparison.Ordinal) ?? false)
            {
                return new InventoryDesktopVariationData
                (
                    __typename: typename!,
                    syncStatus: Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj
                        .GetPropertyOrNull("syncStatus")),
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    id: Deserialize_NonNullableString(obj
                        .GetPropertyOrNull("id")));
            }

            if (typename?.Equals("InventoryWebVariation", StringComparison.Ordinal) ?? false)
            {
                return new InventoryWebVariationData
                (
                    __typename: typename!,
                    syncStatus: Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj
                        .GetPropertyOrNull("syncStatus")),
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")));
            }

            if (typename?.Equals("ImportedDesktopVariation", StringComparison.Ordinal) ?? false)
            {
                return new ImportedDesktopVariationData
                (
                    __typename: typename!,
                    syncStatus: Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj
                        .GetPropertyOrNull("syncStatus")),
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    id: Deserialize_NonNullableString(obj
                        .GetPropertyOrNull("id")));
            }

            if (typename?.Equals("ImportedWebVariation", StringComparison.Ordinal) ?? false)
            {
                return new ImportedWebVariationData
                (
                    __typename: typename!,
                    syncStatus: Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj
                        .GetPropertyOrNull("syncStatus")),
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")));
            }

            throw new NotSupportedException();
        }

        private string Deserialize_NonNullableString(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private string? Deserialize_String(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        private SyncStatusData? Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("SyncStatus", StringComparison.Ordinal) ?? false)
            {
                return new SyncStatusData
                (
                    __typename: typename!,
                    syncedState: Deserialize_String(obj
                        .GetPropertyOrNull("syncedState")),
                    after: Deserialize_String(obj
                        .GetPropertyOrNull("after"))
                );
            }

            throw new NotSupportedException();
        }
    }
}
