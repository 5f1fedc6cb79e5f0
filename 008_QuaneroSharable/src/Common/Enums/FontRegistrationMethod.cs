namespace Quanero.Sharable.Common.Enums
{
    /// <summary>
    /// Ways a font can be made visible to the system.
    /// </summary>
    public enum FontRegistrationMethod
    {
        REGISTRY,
        FONTIO,
        FONT_FOLDER
    }
}
