/*
 * Contract for checking a command string and for returning options with defaults applied.
 */
using Quanero.SudoPrompt.Contracts.Models;

namespace Quanero.SudoPrompt.Contracts.Interfaces;

public interface ISudoInputValidator
{
    void ValidateCommand(string command);
    SudoOptions ValidateAndApplyDefaults(SudoOptions options);
}
