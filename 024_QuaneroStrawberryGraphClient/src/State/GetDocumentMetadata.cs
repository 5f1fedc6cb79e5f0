/*
 * Turns the flattened data of a document-metadata GraphQL response into the typed result objects
 * the client hands back. Create accepts only a GetDocumentMetadataResultInfo and walks its data
 * from the top down: first the response object, then its optional metadata with its list of font
 * entries, then its optional error list. At each level the code switches on the __typename string
 * and builds the matching concrete class. Any other type name throws NotSupportedException, and a
 * missing required field throws ArgumentNullException. The entity-store snapshot argument is
 * accepted but never read.
 */
using StrawberryShake;
using System;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient.State
{
    // The constructor sets nothing and the class has no fields, so one instance can serve any
    // number of Create calls.
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
#pragma warning disable CS0419
    public class GetDocumentMetadataResultFactory
    : global::StrawberryShake.IOperationResultDataFactory<GetDocumentMetadataResult>
#pragma warning restore CS0419
    {
        public GetDocumentMetadataResultFactory()
        {
        }

        /// <summary>
        /// The non-generic factory interface reports the interface type, not the concrete class, as
        /// the result type.
        /// </summary>
        Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } = typeof(IGetDocumentMetadataResult);

        public GetDocumentMetadataResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // A null dataInfo or any other IOperationResultDataInfo implementation fails this
            // pattern and reaches the ArgumentException below.
            if (dataInfo is GetDocumentMetadataResultInfo info)
            {
                return new GetDocumentMetadataResult(
                    MapNonNullableIGetDocumentMetadata_GetDocumentMetadata(info.GetDocumentMetadata));
            }

            throw new ArgumentException("GetDocumentMetadataResultInfo expected.");
        }

        /// <summary>
        /// Builds the response wrapper from three parts: the required success flag, the optional
        /// metadata and the optional error list, each handled by its own helper.
        /// </summary>
        private IGetDocumentMetadata_GetDocumentMetadata MapNonNullableIGetDocumentMetadata_GetDocumentMetadata(
            DocumentMetadataResponseData data)
        {
            IGetDocumentMetadata_GetDocumentMetadata returnValue = null!;
            switch(data.__typename)
            {
                case "DocumentMetadataResponse":
                {
                    // Success is a nullable value on the data side, so a missing flag throws
                    // rather than defaulting to false. For example, Success true with Metadata and
                    // Errors both null yields a response whose Success is true and whose other two
                    // members are null.
                    returnValue = new GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse(
                        data.Success is null ? throw new ArgumentNullException() : data.Success.Value,
                        MapIGetDocumentMetadata_GetDocumentMetadata_Metadata(data.Metadata),
                        MapIGetDocumentMetadata_GetDocumentMetadata_ErrorsNonNullableArray(data.Errors));
                    break;
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Unlike the response mapper, this one accepts a null metadata object and maps it to null.
        /// </summary>
        private IGetDocumentMetadata_GetDocumentMetadata_Metadata? MapIGetDocumentMetadata_GetDocumentMetadata_Metadata(
            DocumentMetadataData? data)
        {
            if (data is null)
            {
                return null;
            }

            IGetDocumentMetadata_GetDocumentMetadata_Metadata returnValue = null!;
            switch(data.__typename)
            {
                case "DocumentMetadata":
                {
                    // FileIdentifier, FontsInfo, Type and Version must all be present;
                    // DocumentProjectId is passed through unchanged and may be null.
                    returnValue = new GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata(
                        data.FileIdentifier ?? throw new ArgumentNullException(),
                        MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfoNonNullableArray(data.FontsInfo ?? throw new ArgumentNullException()),
                        data.Type ?? throw new ArgumentNullException(),
                        data.Version ?? throw new ArgumentNullException(),
                        data.DocumentProjectId);
                    break;
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
            return returnValue;
        }

#nullable enable
        /// <summary>
        /// The font list is required: a null list throws, while an empty list yields an empty
        /// result list.
        /// </summary>
        private IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo> MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfoNonNullableArray(
            IReadOnlyList<DocumentMetadataFontInfoData?> list)
        {
            if (list is null)
            {
                throw new ArgumentNullException();
            }

            var returnValue = new List<IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo>();
            foreach (DocumentMetadataFontInfoData? elm in list)
            {
                // Each element is dereferenced by the element mapper without a null check, so
                // entries are expected to be non-null; the input order is kept.
                returnValue.Add(MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo(elm!));
            }

            return returnValue;
        }

        private IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo(
            DocumentMetadataFontInfoData data)
        {
            IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo returnValue = null!;
            switch(data.__typename)
            {
                case "DocumentMetadataFontInfo":
                {
                    // Only PsName is required; the other seven font fields are copied unchanged,
                    // whether null or not.
                    returnValue = new GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo(
                        data.PsName ?? throw new ArgumentNullException(),
                        data.FontSenseId,
                        data.Md5,
                        data.FamilyName,
                        data.Version,
                        data.Format,
                        data.Is3pf,
                        data.StyleId);
                    break;
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Errors are optional, and a null list maps to null rather than to an empty list, so an
        /// absent error field stays distinguishable from zero errors.
        /// </summary>
        private IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Errors>? MapIGetDocumentMetadata_GetDocumentMetadata_ErrorsNonNullableArray(
            IReadOnlyList<ErrorDetailData?>? list)
        {
            if (list is null)
            {
                return null;
            }

            var returnValue = new List<IGetDocumentMetadata_GetDocumentMetadata_Errors>();
            foreach (ErrorDetailData? elm in list)
            {
                // As with fonts, each entry goes straight to the element mapper with no null
                // check, and order is kept.
                returnValue.Add(MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Errors(elm!));
            }

            return returnValue;
        }

        private IGetDocumentMetadata_GetDocumentMetadata_Errors MapNonNullableIGetDocumentMetadata_GetDocumentMetadata_Errors(
            ErrorDetailData data)
        {
            IGetDocumentMetadata_GetDocumentMetadata_Errors returnValue = null!;
            switch(data.__typename)
            {
                case "ErrorDetail":
                {
                    // Code and Message are required; Field may be null.
                    returnValue = new GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail(
                        data.Code ?? throw new ArgumentNullException(),
                        data.Field,
                        data.Message ?? throw new ArgumentNullException());
                    break;
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Non-generic entry point that forwards to the typed Create and returns its result as
        /// object.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Represents a serialized response from a GraphQL server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
#pragma warning disable CS0419
    public class GetDocumentMetadataResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
#pragma warning restore CS0419
    {
        /// <summary>
        /// Holds only the raw response data; mapping into result objects happens later in the
        /// factory.
        /// </summary>
        public GetDocumentMetadataResultInfo(
            DocumentMetadataResponseData? getDocumentMetadata)
        {
            GetDocumentMetadata = getDocumentMetadata;
        }

        public DocumentMetadataResponseData? GetDocumentMetadata { get; }

        /// <summary>
        /// No entity ids are listed, so nothing in this result is tied to entity-store tracking.
        /// </summary>
        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version { get; } = (ulong)0;

        /// <summary>
        /// Returns a fresh info wrapping the same data; Version is fixed at initialisation, so the
        /// new instance also reports 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetDocumentMetadataResultInfo(GetDocumentMetadata);
        }
    }
}
