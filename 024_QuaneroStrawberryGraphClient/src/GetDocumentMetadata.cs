using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake.Internal;

#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadataQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetDocumentMetadataQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetDocumentMetadataQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetDocumentMetadataQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="fileIdentifier">@see GraphQLQueries/#GetDocumentMetadata</param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetDocumentMetadataResult>> ExecuteAsync(
            string fileIdentifier,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="fileIdentifier">@see GraphQLQueries/#GetDocumentMetadata</param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetDocumentMetadataResult>> Watch(
            string fileIdentifier,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadataResult
    {
        global::Quanero.Strawberry.GraphClient.IGetDocumentMetadata_GetDocumentMetadata GetDocumentMetadata { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadata_GetDocumentMetadata
    {
        /// <summary>
        /// Read Success together with Errors; when Success is false, Errors holds the codes and
        /// messages, and Metadata should not be relied on.
        /// </summary>
        bool Success { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetDocumentMetadata_GetDocumentMetadata_Metadata Metadata { get; }
        
        /// <summary>
        /// Errors is a list, so a single failed lookup can report several problems at once; iterate
        /// it rather than reading only the first entry.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadata_GetDocumentMetadata_Errors> Errors { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadata_GetDocumentMetadata_Errors
    {
        /// <summary>
        /// Code, Field and Message are all nullable, so an error entry may lack any of them; guard
        /// each one before logging it or branching on Code.
        /// </summary>
        string? Code { get; }
        
        string? Field { get; }
        
        string? Message { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadata_GetDocumentMetadata_Metadata
    {
        string FileIdentifier { get; }
        
        /// <summary>
        /// Each entry identifies one font in the document by PsName, Md5 and StyleId; an empty list
        /// means the metadata names no fonts.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo> FontsInfo { get; }
        
        string Type { get; }
        
        /// <summary>
        /// Version is nullable for the document as a whole but required on each font entry, so do
        /// not assume the document itself carries a version.
        /// </summary>
        string? Version { get; }
        
        string DocumentProjectId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo
    {
        string PsName { get; }
        
        string FontSenseId { get; }
        
        /// <summary>
        /// Md5 is non-null on every font entry, so it can key a lookup against the download queries
        /// that filter by MD5.
        /// </summary>
        string Md5 { get; }
        
        string FamilyName { get; }
        
        string Version { get; }
        
        /// <summary>
        /// Format and Is3pf are the only nullable members of a font entry; a null Is3pf means no
        /// value was given, which is not the same as false.
        /// </summary>
        string? Format { get; }
        
        bool? Is3pf { get; }
        
        string StyleId { get; }
    }
}
