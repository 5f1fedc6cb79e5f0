/*
 * Silences the file-name and missing-documentation warnings around a class with two version-string
 * constants.
 */
#pragma warning disable SA1649, CS1591
internal class QuaneroDatabase_ProcessedByFody
{
    internal const string FodyVersion = "6.8.1.0";
	internal const string Realm = "12.2.0.0";
}

#pragma warning restore SA1649, CS1591
