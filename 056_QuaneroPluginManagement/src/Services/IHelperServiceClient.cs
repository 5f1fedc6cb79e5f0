/*
 * Declares asynchronous requests to HelperService, each returning its own transport response type.
 * Every method takes an optional timeout that defaults to null, and every one except the
 * last-error request is keyed by a file path.
 */
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Client wrapper to centralize request/response messages to/from HelperService.
/// </summary>
public interface IHelperServiceClient
{
    Task<ReadAdobeDataResponse> RequestReadAdobeDataAsync(string filePath, TimeSpan? timeout = null);
    /// <summary>
    /// Only the slug-data fetch also carries a correlation id.
    /// </summary>
    Task<FileSlugDataReadResponse> RequestFetchSlugDataAsync(string filePath, string correlationId, TimeSpan? timeout = null);
    /// <summary>
    /// The font data to write is passed as a JSON string.
    /// </summary>
    Task<WriteSlugDataResponse> RequestWriteSlugDataAsync(string filePath, string fontDataJson, TimeSpan? timeout = null);
    Task<ReadBinaryDataResponse> RequestReadBinaryDataAsync(string filePath, TimeSpan? timeout = null);
    Task<GetLastErrorResponse> RequestGetLastErrorAsync(TimeSpan? timeout = null);
    Task<FetchDocumentIdResponse> RequestFetchDocumentIdAsync(string filePath, TimeSpan? timeout = null);
}
