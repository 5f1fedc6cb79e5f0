/*
 * Declares operations that add or remove font registration for batches of ProcessingFontRecord
 * values. There are folder, registry and OS variants, plus general Activate and Deactivate entry
 * points. Completion handlers take the outcome for a single record.
 */
using Quanero.FontManager.Contracts.Configs;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontRegistrationHelper
{
    void ActivateFontsByFolder(
        IEnumerable<ProcessingFontRecord> records);

    void ActivateFontsByRegistry(
        IEnumerable<ProcessingFontRecord> records);

    void ActivateFontsByOs(
        IEnumerable<ProcessingFontRecord> records);

    void DeactivateFontsByFolder(
        IEnumerable<ProcessingFontRecord> records);

    void DeactivateFontsByRegistry(
        IEnumerable<ProcessingFontRecord> records);

    void DeactivateFontsByOs(
        IEnumerable<ProcessingFontRecord> records);

    /// <summary>
    /// If the caller passes only the record and result, the default not-supported message and an
    /// empty registration handle are used.
    /// </summary>
    void HandleFontActivationCompletion(
        ProcessingFontRecord record,
        FontRegistrationResult result,
        string errorMessage = "Font activation is not supported on this platform.",
        string registrationHandle = "");

    /// <summary>
    /// Takes a FontOperationResult instead of the FontRegistrationResult used on activation, and
    /// has no registration handle parameter.
    /// </summary>
    void HandleFontDeactivationCompletion(
        ProcessingFontRecord record,
        FontOperationResult result,
        string errorMessage = "Font deactivation is not supported on this platform.");

    (Exception? Error, List<string> UnregisteredFiles) 
        UnregisterAllObleZo();

    void Activate(
        IEnumerable<ProcessingFontRecord> records);

    void Deactivate(
        IEnumerable<ProcessingFontRecord> records);
}
