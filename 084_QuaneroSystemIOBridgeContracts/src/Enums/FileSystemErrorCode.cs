/*
 * Lists the error codes that the path validators and the exception mapper return, with Success as
 * zero.
 */
using System.Text.Json.Serialization;

namespace Quanero.SystemIOBridge.Contracts.Enums;

/// <summary>
/// Serialized by name, so renaming a member changes the JSON while renumbering one does not.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileSystemErrorCode
{
    // Success
    Success = 0,

    // Path Errors
    PathNotFound = 1,
    AccessDenied = 2,
    DestinationExists = 3,
    SourceNotFound = 4,
    DiskFull = 5,
    FileLocked = 6,
    InvalidPath = 7,

    // Elevation Errors
    ElevationRequired = 8,
    ElevationFailed = 9,

    // Security Errors
    RootProtected = 10,
    PathTraversal = 11,
    SourceEqualsDestination = 12,
    DestinationInsideSource = 13,
    DirectoryNotEmpty = 14,
    PathTooLong = 15,
    OperationTimeout = 16,
    PathNotAllowed = 17,

    // Generic
    UnknownError = 18
}
