/*
 * Turns the SaveDocumentMetadata response into its typed result. Create unwraps a
 * SaveDocumentMetadataResultInfo, maps the DocumentMetadataResponse object, and maps its optional
 * error list element by element. Success is required, the error list may be null, and each error
 * must have a Code and a Message. The result info only holds the response data and reports no
 * entity ids and version 0.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class SaveDocumentMetadataResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataResult>
    {
        public SaveDocumentMetadataResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataResult"/>.
        /// </summary>
        /// <param name="dataInfo">
        /// The result data info.
        /// </param>
        /// <param name="snapshot">
        /// The entity store snapshot
        /// </param>
        /// <exception cref="global::System.ArgumentException">
        /// The specified <paramref name="dataInfo"/> is invalid.
        /// </exception>
        /// <returns>
        /// Returns an instance of <see cref="global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataResult"/> with the
        /// data from the specified <paramref name="dataInfo"/>.
        /// </returns>
        public global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // A null payload is not treated as a special case. The top-level mapper reads
            // __typename straight away, so a null payload throws NullReferenceException there.
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.SaveDocumentMetadataResultInfo typedDataInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataResult(
                    MapNonNullableISaveDocumentMetadata_SaveDocumentMetadata(typedDataInfo.SaveDocumentMetadata)
                );
            }
            else
            {
                throw new global::System.ArgumentException("SaveDocumentMetadataResultInfo expected.");
            }
        }

        /// <summary>
        /// Only the exact ordinal typename "DocumentMetadataResponse" is accepted, and anything
        /// else throws NotSupportedException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata MapNonNullableISaveDocumentMetadata_SaveDocumentMetadata(global::Quanero.Strawberry.GraphClient.State.DocumentMetadataResponseData data)
        {
            var dataTypeName = data.__typename;

            global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata result = null;

            if (dataTypeName.Equals("DocumentMetadataResponse", global::System.StringComparison.Ordinal))
            {
                // Success must be non-null. Errors maps to null when absent, so a response without
                // Errors gives a null list rather than an empty one.
                result = new global::Quanero.Strawberry.GraphClient.SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse(
                    success: data.Success ?? throw new global::System.ArgumentNullException(), 
                    errors: MapISaveDocumentMetadata_SaveDocumentMetadata_ErrorsNonNullableArray(data.Errors)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Null stays null. Two error entries give a two-item list in the same order, and an empty
        /// input gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata_Errors> MapISaveDocumentMetadata_SaveDocumentMetadata_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata_Errors>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableISaveDocumentMetadata_SaveDocumentMetadata_Errors(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Has no null check on the element. Code and Message are required, and Field is optional.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata_Errors MapNonNullableISaveDocumentMetadata_SaveDocumentMetadata_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            var dataTypeName = data.__typename;

            global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata_Errors result = null;

            if (dataTypeName.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail(
                    code: data.Code ?? throw new global::System.ArgumentNullException(),
                    field: data.Field,
                    message: data.Message ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }
        /// <summary>
        /// Forwards to the typed Create, so non-generic callers get the same type check.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Holds the SaveDocumentMetadata response for its factory. EntityIds is always empty, and
    /// WithVersion drops the requested version and returns a copy that still reports 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class SaveDocumentMetadataResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public SaveDocumentMetadataResultInfo(
            global::Quanero.Strawberry.GraphClient.State.DocumentMetadataResponseData saveDocumentMetadata)
        {
            SaveDocumentMetadata = saveDocumentMetadata;
        }

        public global::Quanero.Strawberry.GraphClient.State.DocumentMetadataResponseData SaveDocumentMetadata { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new SaveDocumentMetadataResultInfo(SaveDocumentMetadata);
    }
}
