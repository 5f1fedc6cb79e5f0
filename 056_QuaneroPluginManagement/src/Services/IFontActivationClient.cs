using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Models;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Wrapper for font activation record queries.
/// </summary>
public interface IFontActivationClient
{
    /// <summary>
    /// Input and result are both keyed by postscript name. A null timeout leaves the wait limit to
    /// the implementation. The generic query below takes field and message builders as delegates,
    /// so one method serves both MD5 and postscript-name lookups.
    /// </summary>
    Task<Dictionary<string, InternalFontData>> FilterToActivatedFontsOnlyAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        TimeSpan? timeout = null);

    /// <summary>
    /// Query font activation records by MD5 hash or postscript name.
    /// </summary>
    /// <typeparam name="TMessage">The database request message type to send.</typeparam>
    /// <param name="fonts">List of fonts to query</param>
    /// <param name="fieldSelector">Function to select the field value from InternalFontData (md5 or postscript name)</param>
    /// <param name="messageFactory">Factory function to create the database request message</param>
    /// <param name="fieldTypeName">Type name for logging (MD5 or Postscript Name)</param>
    /// <param name="timeout">Optional timeout for the database request</param>
    Task<GetFontActivationRecordsResponse> QueryFontActivationRecordsAsync<TMessage>(
        List<InternalFontData> fonts,
        Func<InternalFontData, string> fieldSelector,
        Func<List<string>, TMessage> messageFactory,
        string fieldTypeName,
        TimeSpan? timeout = null)
        where TMessage : Quanero.Database.Contracts.Interfaces.IDbRequestMessage;
}
