/*
 * Writes font activation fields into an audit metadata dictionary: activationMode becomes manual
 * or auto, and activationType is reduced to permanent or temporary.
 */
using System;
using System.Collections.Generic;

namespace Quanero.Audit.Services;

/// <summary>
/// Base helper with common audit event utilities.
/// </summary>
public static class BaseAuditEventHelper
{
    public static void AddFontActivationTypeAndMode(
        Dictionary<string, object> metaData,
        string activationType,
        bool isManual)
    {
        metaData["activationMode"] = isManual ? "manual" : "auto";
        metaData["activationType"] = NormalizeActivationType(activationType);
    }

    /// <summary>
    /// The defaults describe a permanent, manual activation; the flags are turned into strings and
    /// passed through the string overload.
    /// </summary>
    public static void AddFontActivationTypeAndMode(
        Dictionary<string, object> metaData,
        bool isPermanent = true,
        bool isManual = true)
    {
        AddFontActivationTypeAndMode(
            metaData,
            isPermanent ? "permanent" : "temporary",
            isManual);
    }

    /// <summary>
    /// Only a case-insensitive "permanent" is kept, so "PERMANENT" gives "permanent", while any
    /// other value, including an empty string, gives "temporary".
    /// </summary>
    public static string NormalizeActivationType(string activationType) =>
        activationType.Equals("permanent", StringComparison.OrdinalIgnoreCase)
            ? "permanent"
            : "temporary";
}
