using System;
using System.Collections.Generic;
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
    /* ─── Result interface + entity types ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatusResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile GetProfile { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatus_GetProfile
    {
        global::System.Nullable<System.Guid> Id { get; }
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role? Role { get; }
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer? Customer { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatus_GetProfile_Role
    {
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role_Permissions>? Permissions { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatus_GetProfile_Role_Permissions
    {
        global::System.Int32 Id { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatus_GetProfile_Customer
    {
        public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer_Settings Settings { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatus_GetProfile_Customer_Settings
    {
        public global::System.Boolean IsProjectManagementEnabled { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProjectManagementStatusQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>> Watch(global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
