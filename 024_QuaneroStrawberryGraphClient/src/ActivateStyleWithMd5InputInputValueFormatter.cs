/*
 * Formats an ActivateStyleWithMd5Input into a list of key/value pairs, md5 then styleId, including
 * only fields whose setters ran. Initialize must run first to fetch the String and ID formatters.
 * md5 goes through the String formatter and styleId through the ID formatter.
 * ActivateVariationInputInputValueFormatter resolves this formatter by its type name and calls it
 * for each entry of its variations list.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateStyleWithMd5InputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter
{
    /// <summary>
    /// These fields are null until Initialize assigns them, so calling Format first would fail when
    /// a field is set.
    /// </summary>
    private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;

    public string TypeName => "ActivateStyleWithMd5Input";

    public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
    }

    /// <inheritdoc />
    public object? Format(object? runtimeValue)
    {
        if (runtimeValue is null)
        {
            // A null input, including a null variations entry that reaches this formatter
            // directly, becomes null.
            return null;
        }

        // Only this input class is accepted; any other object throws ArgumentException.
        if (runtimeValue is not global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input input ||
            runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IActivateStyleWithMd5InputInfo info)
        {
            throw new global::System.ArgumentException(nameof(runtimeValue));
        }

        var runtimeList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();

        // An unset md5 is left out of the result entirely. A set one must be non-null.
        if (info.IsMd5Set)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "md5",
                FormatMd5(input.Md5)));
        }

        if (info.IsStyleIdSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "styleId",
                FormatStyleId(input.StyleId)));
        }

        return runtimeList;
    }

    private object? FormatMd5(global::System.String input)
    {
        // Both fields are non-nullable strings, so a value that was set to null throws
        // ArgumentNullException instead of being sent as null.
        if (input is null)
        {
            throw new global::System.ArgumentNullException(nameof(input));
        }

        return _stringFormatter.Format(input);
    }

    private object? FormatStyleId(global::System.String input)
    {
        if (input is null)
        {
            throw new global::System.ArgumentNullException(nameof(input));
        }

        // The style id is formatted as an ID, unlike md5, which goes through the String formatter.
        return _iDFormatter.Format(input);
    }
}
