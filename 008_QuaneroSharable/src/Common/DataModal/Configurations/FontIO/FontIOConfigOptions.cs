namespace Quanero.Sharable.Common.DataModal.Configurations.FontIO;

/// <summary>
/// "FontIO" section: how many activation/deactivation workers run side by side.
/// </summary>
public class FontIOConfigOptions
{
    public int ActivationDeactivationParallelOperationsAllowed { get; set; } = 4;
}
