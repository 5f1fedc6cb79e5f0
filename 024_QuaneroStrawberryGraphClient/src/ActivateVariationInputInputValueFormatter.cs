/*
 * Formats an ActivateVariationInput into ordered key/value pairs, emitting a field only when its
 * setter ran. Initialize must run first; it fetches the ActivationType, ID, ListType and
 * ActivateStyleWithMd5Input formatters by type name. Format validates the runtime type and calls
 * one helper per field. FormatVariations hands each entry to the nested input formatter, so each
 * variation becomes its own md5/styleId pair list inside the outer list. Nullable scalars pass
 * null through, while list-id elements, variations entries and an explicitly null variations list
 * are rejected.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateVariationInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter
{
    private global::StrawberryShake.Serialization.IInputValueFormatter _activationTypeFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter = default!;
    /// <summary>
    /// This formatter is looked up by type name and formats each variations entry.
    /// </summary>
    private global::StrawberryShake.Serialization.IInputValueFormatter _activateStyleWithMd5InputFormatter = default!;

    public string TypeName => "ActivateVariationInput";

    public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        _activationTypeFormatter = serializerResolver.GetInputValueFormatter("ActivationType");
        _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
        _activateStyleWithMd5InputFormatter = serializerResolver.GetInputValueFormatter("ActivateStyleWithMd5Input");
    }

    /// <inheritdoc />
    public object? Format(object? runtimeValue)
    {
        // A null input object yields null rather than an empty pair list.
        if (runtimeValue is null)
        {
            return null;
        }

        // The object must be this input class. Anything else throws ArgumentException before any
        // field is read.
        if (runtimeValue is not global::Quanero.Strawberry.GraphClient.ActivateVariationInput input ||
            runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo info)
        {
            throw new global::System.ArgumentException(nameof(runtimeValue));
        }

        // For example, with ActivationType and a one-entry Variations set, the result has two
        // pairs: activationType, then variations holding a single nested pair list.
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

        if (info.IsVariationsSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "variations",
                FormatVariations(input.Variations)));
        }

        return runtimeList;
    }

    private object? FormatActivationType(global::Quanero.Strawberry.GraphClient.ActivationType? input)
    {
        if (input is null)
        {
            // An explicitly null activation type is kept as null, so the pair carries a null
            // value.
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
            // A null list id throws ArgumentNullException even though the element type allows
            // null.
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

    private object? FormatVariations(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input> input)
    {
        // A variations list that was set to null throws here. To leave variations out, do not
        // assign it.
        if (input is null)
        {
            throw new global::System.ArgumentNullException(nameof(input));
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input input_elm in input)
        {
            // A null entry throws before the nested formatter is reached.
            if (input_elm is null)
            {
                throw new global::System.ArgumentNullException(nameof(input_elm));
            }

            // Each entry yields the nested formatter's result, itself a list of pairs, so the
            // output nests lists inside a list.
            listOfUntypedElements.Add(_activateStyleWithMd5InputFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }
}
