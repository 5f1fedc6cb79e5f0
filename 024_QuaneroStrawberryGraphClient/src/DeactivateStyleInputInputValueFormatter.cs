/*
 * Formats a DeactivateStyleInput into ordered key/value pairs, emitting only fields whose setters
 * ran. Initialize must run first to fetch the DeactivationType, ID and ListType formatters by type
 * name. Format validates the runtime type and calls one helper per field. Nullable scalars and a
 * null listIds pass through as null. Null list elements, and a styleIds list explicitly set to
 * null, throw ArgumentNullException.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class DeactivateStyleInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter
{
    /// <summary>
    /// These fields hold null until Initialize assigns them.
    /// </summary>
    private global::StrawberryShake.Serialization.IInputValueFormatter _deactivationTypeFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter = default!;

    public string TypeName => "DeactivateStyleInput";

    public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        _deactivationTypeFormatter = serializerResolver.GetInputValueFormatter("DeactivationType");
        _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
    }

    /// <inheritdoc />
    public object? Format(object? runtimeValue)
    {
        // A null input object formats to null.
        if (runtimeValue is null)
        {
            return null;
        }

        // The object must be this class; anything else throws ArgumentException.
        if (runtimeValue is not global::Quanero.Strawberry.GraphClient.DeactivateStyleInput input ||
            runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo info)
        {
            throw new global::System.ArgumentException(nameof(runtimeValue));
        }

        // For example, with only DeactivationType and StyleIds = ["s1", "s2"] set, the result is
        // two pairs: deactivationType, then styleIds holding two formatted ids in order.
        var runtimeList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();

        if (info.IsDeactivationTypeSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "deactivationType",
                FormatDeactivationType(input.DeactivationType)));
        }

        if (info.IsListIdsSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "listIds",
                FormatListIds(input.ListIds)));
        }

        if (info.IsListTypeSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "listType",
                FormatListType(input.ListType)));
        }

        if (info.IsStyleIdsSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "styleIds",
                FormatStyleIds(input.StyleIds)));
        }

        return runtimeList;
    }

    private object? FormatDeactivationType(global::Quanero.Strawberry.GraphClient.DeactivationType? input)
    {
        if (input is null)
        {
            // An explicit null deactivation type is kept, so the pair carries null.
            return input;
        }

        return _deactivationTypeFormatter.Format(input);
    }

    private object? FormatListIds(global::System.Collections.Generic.IReadOnlyList<global::System.String?>? input)
    {
        if (input is null)
        {
            return input;
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::System.String? input_elm in input)
        {
            if (input_elm is null)
            {
                // A null list id throws even though the element type is nullable, aborting the
                // whole Format call.
                throw new global::System.ArgumentNullException(nameof(input_elm));
            }

            listOfUntypedElements.Add(_iDFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }

    private object? FormatListType(global::Quanero.Strawberry.GraphClient.ListType? input)
    {
        if (input is null)
        {
            return input;
        }

        return _listTypeFormatter.Format(input);
    }

    private object? FormatStyleIds(global::System.Collections.Generic.IReadOnlyList<global::System.String> input)
    {
        if (input is null)
        {
            // styleIds set to null throws; leave it unassigned to omit it.
            throw new global::System.ArgumentNullException(nameof(input));
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::System.String input_elm in input)
        {
            if (input_elm is null)
            {
                throw new global::System.ArgumentNullException(nameof(input_elm));
            }

            // Each style id goes through the ID formatter, and the output list keeps the input
            // order.
            listOfUntypedElements.Add(_iDFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }
}
