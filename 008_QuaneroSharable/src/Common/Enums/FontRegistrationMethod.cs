namespace Quanero.Sharable.Common.Enums
{
    /// <summary>
    /// Ways a font can be made visible to the system.
    /// </summary>
    public enum FontRegistrationMethod
    {
        REGISTRY,
        FONTIO,
        FONT_FOLDER,
        // Other spellings the callers use (062 sync), same values.
        Registry = REGISTRY,
        FontIO = FONTIO,
        FontIo = FONTIO,
        FontFolder = FONT_FOLDER
    }
}
