using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using StrawberryShake;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using StrawberryShake.Serialization;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient
{
    /* ─── Result type ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectByDocumentIdResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId? GetProjectByDocumentId { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectByDocumentId_GetProjectByDocumentId
    {
        global::System.String? Id { get; }
        public global::System.String? DocumentId { get; }
        public global::System.String? DocumentName { get; }
        public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId_Project? Project { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectByDocumentId_GetProjectByDocumentId_Project
    {
        public global::System.String? Id { get; }
        public global::System.String? Name { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectByDocumentIdQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>> ExecuteAsync(global::System.String? documentId, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>> Watch(global::System.String? documentId, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
