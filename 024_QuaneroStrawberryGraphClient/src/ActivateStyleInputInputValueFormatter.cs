/*
 * Turns an ActivateStyleInput into the untyped key/value list the serializer writes, emitting only
 * the fields whose setters were called. Initialize must run before Format: it fetches the
 * ActivationType, ID and ListType formatters from the resolver by type name. Format checks the
 * runtime type, then visits the four fields in a fixed order and calls one private helper per
 * field. Each helper passes scalars and list elements on to one of the fetched formatters and
 * decides how null lists and null elements are handled.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateStyleInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter
{
    /// <summary>
    /// These fields start as null through default! and hold usable formatters only after Initialize
    /// has run.
    /// </summary>
    private global::StrawberryShake.Serialization.IInputValueFormatter _activationTypeFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter = default!;

    public string TypeName => "ActivateStyleInput";

    public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        _activationTypeFormatter = serializerResolver.GetInputValueFormatter("ActivationType");
        _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
    }

    /// <inheritdoc />
    public object? Format(object? runtimeValue)
    {
        // A null input object formats to null rather than to an empty pair list.
        if (runtimeValue is null)
        {
            return null;
        }

        // Both patterns bind the same object: once as the class, for the values, and once as the
        // info interface, for the set flags. Any other object, including a different input class,
        // throws ArgumentException.
        if (runtimeValue is not global::Quanero.Strawberry.GraphClient.ActivateStyleInput input ||
            runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo info)
        {
            throw new global::System.ArgumentException(nameof(runtimeValue));
        }

        // The pairs appear in the order of the checks below, and an unset field adds no pair. For
        // example, setting only StyleIds = ["s1"] yields a single pair: styleIds mapped to a
        // one-element list holding the formatted "s1".
        var runtimeList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();

        if (info.IsActivationTypeSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "activationType",
                FormatActivationType(input.ActivationType)));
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

    private object? FormatActivationType(global::Quanero.Strawberry.GraphClient.ActivationType? input)
    {
        // An explicit null ActivationType stays null, so the activationType pair is written with a
        // null value.
        if (input is null)
        {
            return input;
        }

        return _activationTypeFormatter.Format(input);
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
            // A null element inside listIds throws ArgumentNullException even though the element
            // type is nullable, and the whole Format call fails.
            if (input_elm is null)
            {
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
        // styleIds can be left out by never assigning it. If it was assigned null, this throws
        // instead of sending null.
        if (input is null)
        {
            throw new global::System.ArgumentNullException(nameof(input));
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::System.String input_elm in input)
        {
            if (input_elm is null)
            {
                throw new global::System.ArgumentNullException(nameof(input_elm));
            }

            // Style ids go through the same ID formatter as list ids, one element at a time, and
            // the list keeps its order.
            listOfUntypedElements.Add(_iDFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }
}
