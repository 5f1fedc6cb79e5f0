using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake.Internal;

#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Represents the product download url model.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl
    {
        bool Success { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_Errors> Errors { get; }
        
        /// <summary>
        /// Pair each URL with its file through Md5 rather than by list position, since nothing here
        /// fixes the order of DownloadUrls.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_DownloadUrls> DownloadUrls { get; }
        
        /// <summary>
        /// __typename names the concrete server type of this result, which lets callers tell result
        /// shapes apart at runtime.
        /// </summary>
        string __typename { get; }
    }

    /// <summary>
    /// Represents the product download url model.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl_DownloadUrls
    {
        string __typename { get; }
        
        string Md5 { get; }
        
        string Url { get; }
    }

    /// <summary>
    /// Represents a standardized error response returned when an operation
    /// cannot be completed successfully.
    ///
    /// Each error contains a stable machine-readable code that groups similar
    /// failures and defines how clients should handle them programmatically, along with
    /// a human-readable message describing the specific cause of the error.
    ///
    /// Responses may include multiple errors when a single request fails for
    /// different reasons.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl_Errors
    {
        string __typename { get; }
        
        /// <summary>
        /// Code and Message may both be null, while __typename never is, so guard them before
        /// showing an error to the user.
        /// </summary>
        string? Code { get; }
        
        string? Message { get; }
    }
}
