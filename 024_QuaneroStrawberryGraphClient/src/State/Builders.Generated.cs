// Builders of the operations that have no hand-written deserializer.
#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Reads the activateStyle field of a ActivateStyle response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class ActivateStyleBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>
    {
        /// <summary>
        /// Each builder creates its own reader from the resolver it is given.
        /// </summary>
        private readonly JsonEntityReader _reader;

        public ActivateStyleBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateStyleResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Only the factory is null-checked here. serializerResolver is handed on to
            // JsonEntityReader unchecked.
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        /// <summary>
        /// This is set once in the constructor. The base class reads it through this override.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateStyleResult> ResultDataFactory { get; }

        /// <summary>
        /// The field name string must match the response field exactly. GetPropertyOrNull yields
        /// null for an absent field rather than throwing, so a typo surfaces as null data.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // There is no null-forgiving operator here. When activateStyle is absent, null is what
            // gets passed to Read, and its result goes straight into the result info.
            return new ActivateStyleResultInfo(
                _reader.Read<ActivateStyleResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "activateStyle")));
        }
    }

    /// <summary>
    /// Reads the activateVariation field of a ActivateVariation response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class ActivateVariationBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>
    {
        private readonly JsonEntityReader _reader;

        public ActivateVariationBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateVariationResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateVariationResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // The ! only silences the nullable warning and adds no runtime check, so a null from
            // Read still reaches ActivateVariationResultInfo.
            return new ActivateVariationResultInfo(
                _reader.Read<ActivateVariationResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "activateVariation"))!);
        }
    }

    /// <summary>
    /// Reads the deactivateStyle field of a DeactivateStyle response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class DeactivateStyleBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>
    {
        private readonly JsonEntityReader _reader;

        public DeactivateStyleBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new DeactivateStyleResultInfo(
                _reader.Read<DeactivateStyleResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "deactivateStyle"))!);
        }
    }

    /// <summary>
    /// Reads the deactivateVariation field of a DeactivateVariation response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class DeactivateVariationBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>
    {
        private readonly JsonEntityReader _reader;

        public DeactivateVariationBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new DeactivateVariationResultInfo(
                _reader.Read<DeactivateVariationResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "deactivateVariation"))!);
        }
    }

    /// <summary>
    /// Reads the getDocumentMetadata field of a GetDocumentMetadata response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetDocumentMetadataBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>
    {
        private readonly JsonEntityReader _reader;

        public GetDocumentMetadataBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // GetDocumentMetadata and SaveDocumentMetadata both read into
            // DocumentMetadataResponseData, so a change to that type affects both. Only this one
            // omits the !.
            return new GetDocumentMetadataResultInfo(
                _reader.Read<DocumentMetadataResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getDocumentMetadata")));
        }
    }

    /// <summary>
    /// The getDownloadUrl field of the newer form of GetDownloadUrl, read beside the older form's getSyncedVariations
    /// (State/GetDownloadUrlBuilder.cs).
    /// </summary>
    public partial class GetDownloadUrlBuilder
    {
        /// <summary>
        /// This returns null both for an absent field and for an explicit JSON null, so callers
        /// cannot tell the two apart.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.DownloadUrlResponseData? Deserialize_IGetDownloadUrl_GetDownloadUrl(global::System.Text.Json.JsonElement? obj)
        {
            // The null test must come before obj.Value. Reading Value on an empty JsonElement?
            // throws InvalidOperationException.
            if (obj is null || obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // GetProperty throws KeyNotFoundException when __typename or success is missing.
            // GetBoolean throws InvalidOperationException when success is not a JSON boolean.
            // errors and downloadUrls go through GetPropertyOrNull and tolerate absence.
            return new global::Quanero.Strawberry.GraphClient.State.DownloadUrlResponseData(
                __typename: obj.Value.GetProperty("__typename").GetString()!,
                success: _booleanParser.Parse(obj.Value.GetProperty("success").GetBoolean()),
                errors: Deserialize_ErrorDetailDataArray(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "errors")),
                downloadUrls: Deserialize_DownloadUrlDataArray(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "downloadUrls")));
        }

        /// <summary>
        /// An absent or null errors field gives null, not an empty list. An empty JSON array gives
        /// an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? Deserialize_ErrorDetailDataArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null || obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>();
            // EnumerateArray throws InvalidOperationException if the value is present but not an
            // array. Output order follows the array.
            foreach (var element in obj.Value.EnumerateArray())
            {
                // Each element must carry __typename or GetProperty throws. code and message are
                // read with Deserialize_String, while md5 and url below use
                // Deserialize_NonNullableString.
                list.Add(new global::Quanero.Strawberry.GraphClient.State.ErrorDetailData(
                    __typename: element.GetProperty("__typename").GetString()!,
                    code: Deserialize_String(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(element, "code")),
                    message: Deserialize_String(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(element, "message"))));
            }

            return list;
        }

        /// <summary>
        /// The null rules match the errors array: absent or null gives null, and an empty array
        /// gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.DownloadUrlData>? Deserialize_DownloadUrlDataArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null || obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.DownloadUrlData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                // As with errors, a missing __typename on any element throws and aborts the whole
                // list.
                list.Add(new global::Quanero.Strawberry.GraphClient.State.DownloadUrlData(
                    __typename: element.GetProperty("__typename").GetString()!,
                    md5: Deserialize_NonNullableString(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(element, "md5")),
                    url: Deserialize_NonNullableString(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(element, "url"))));
            }

            return list;
        }
    }

    /// <summary>
    /// Reads the getAsset field of a GetFontProjectDetails response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFontProjectDetailsBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>
    {
        private readonly JsonEntityReader _reader;

        public GetFontProjectDetailsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // Read is asked for the interface ILibraryAssetData rather than a concrete data class.
            // Like ActivateStyle, this passes no ! on the result.
            return new GetFontProjectDetailsResultInfo(
                _reader.Read<ILibraryAssetData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getAsset")));
        }
    }

    /// <summary>
    /// Reads the getProjectByDocumentId field of a GetProjectByDocumentId response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetProjectByDocumentIdBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>
    {
        private readonly JsonEntityReader _reader;

        public GetProjectByDocumentIdBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // Every remaining builder except GetDocumentMetadata and GetFontProjectDetails applies
            // !. This changes nothing at run time, only the compiler's null analysis.
            return new GetProjectByDocumentIdResultInfo(
                _reader.Read<ProjectDocumentLinkData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getProjectByDocumentId"))!);
        }
    }

    /// <summary>
    /// Reads the getProfile field of a GetProjectManagementStatus response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetProjectManagementStatusBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>
    {
        private readonly JsonEntityReader _reader;

        public GetProjectManagementStatusBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // The operation is GetProjectManagementStatus but the field read is getProfile, into
            // UserProfileData. Renaming the field in the query without changing this string yields
            // null data.
            return new GetProjectManagementStatusResultInfo(
                _reader.Read<UserProfileData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getProfile"))!);
        }
    }

    /// <summary>
    /// Reads the getSimilarFonts field of a GetSimilarFonts response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSimilarFontsBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>
    {
        private readonly JsonEntityReader _reader;

        public GetSimilarFontsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // getSimilarFonts is read into VariationConnectionData, the plain connection type.
            return new GetSimilarFontsResultInfo(
                _reader.Read<VariationConnectionData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getSimilarFonts"))!);
        }
    }

    /// <summary>
    /// Reads the getSyncedVariations field of a GetSyncedVariations response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>
    {
        private readonly JsonEntityReader _reader;

        public GetSyncedVariationsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // GetSyncedVariations reads VariationCursorConnectionData, not the
            // VariationConnectionData used by GetSimilarFonts.
            return new GetSyncedVariationsResultInfo(
                _reader.Read<VariationCursorConnectionData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getSyncedVariations"))!);
        }
    }

    /// <summary>
    /// Reads the getAssets field of a GetUserAssets response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetUserAssetsBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>
    {
        private readonly JsonEntityReader _reader;

        public GetUserAssetsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new GetUserAssetsResultInfo(
                _reader.Read<AssetConnectionData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getAssets"))!);
        }
    }

    /// <summary>
    /// Reads the requestFontAccess field of a RequestFontAccess response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class RequestFontAccessBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>
    {
        private readonly JsonEntityReader _reader;

        public RequestFontAccessBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // requestFontAccess maps into ManageAccessRequestsResponseData. The field name and
            // data type name differ, so both must be kept in step with the query.
            return new RequestFontAccessResultInfo(
                _reader.Read<ManageAccessRequestsResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requestFontAccess"))!);
        }
    }

    /// <summary>
    /// Reads the saveDocumentMetadata field of a SaveDocumentMetadata response into its entity data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class SaveDocumentMetadataBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>
    {
        private readonly JsonEntityReader _reader;

        public SaveDocumentMetadataBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _reader = new JsonEntityReader(serializerResolver);
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult> ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // This shares DocumentMetadataResponseData with GetDocumentMetadata but, unlike it,
            // applies the !.
            return new SaveDocumentMetadataResultInfo(
                _reader.Read<DocumentMetadataResponseData>(global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "saveDocumentMetadata"))!);
        }
    }
}
