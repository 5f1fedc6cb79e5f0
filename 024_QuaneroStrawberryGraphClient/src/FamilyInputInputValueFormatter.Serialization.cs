using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System;
using Quanero.Strawberry.GraphClient;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FamilyInputInputValueFormatter
        : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _styleInputFormatter =
            default!;

        public string TypeName => "FamilyInput";

        public void Initialize(
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _styleInputFormatter = serializerResolver.GetInputValueFormatter("StyleInput");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return default;
            }

            if (runtimeValue is not FamilyInput entity ||
                runtimeValue is not IFamilyInputInfo info)
            {
                throw new global::System.ArgumentException(
                    "runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsAllVersionsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "allVersions", FormatAllVersions(entity.AllVersions)));
            }
            if (info.IsFontSenseIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "fontSenseIds", FormatFontSenseIds(entity.FontSenseIds)));
            }
            if (info.IsIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "ids", FormatIds(entity.Ids)));
            }
            if (info.IsListIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "listIds", FormatListIds(entity.ListIds)));
            }
            if (info.IsListTypeSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "listType", FormatListType(entity.ListType)));
            }
            if (info.IsMd5HashesSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "md5Hashes", FormatMd5Hashes(entity.Md5Hashes)));
            }
            if (info.IsNameSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "name", FormatName(entity.Name)));
            }
            if (info.IsPaginationSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "pagination", FormatPagination(entity.Pagination)));
            }
            if (info.IsProjectIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "projectIds", FormatProjectIds(entity.ProjectIds)));
            }
            if (info.IsPsNamesSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "psNames", FormatPsNames(entity.PsNames)));
            }
            if (info.IsReturnAllVariationsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "returnAllVariations", FormatReturnAllVariations(entity.ReturnAllVariations)));
            }
            if (info.IsStylesSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "styles", FormatStyles(entity.Styles)));
            }
            if (info.IsUrlSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "url", FormatUrl(entity.Url)));
            }
            return fields;
        }

        private object? FormatAllVersions(global::System.Nullable<
                global::System.Boolean> input)
        {
            if (input is null)
            {
                return input;
            }
            return _booleanFormatter.Format(input);
        }

        private object? FormatFontSenseIds(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_stringFormatter.Format(element));
            }
            return list;
        }

        private object? FormatIds(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_iDFormatter.Format(element));
            }
            return list;
        }

        private object? FormatListIds(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_iDFormatter.Format(element));
            }
            return list;
        }

        private object? FormatListType(global::System.Nullable<
                global::Quanero.Strawberry.GraphClient.ListType> input)
        {
            if (input is null)
            {
                return input;
            }
            return _listTypeFormatter.Format(input);
        }

        private object? FormatMd5Hashes(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_stringFormatter.Format(element));
            }
            return list;
        }

        private object? FormatName(global::System.String input)
        {
            if (input is null)
            {
                return input;
            }
            return _stringFormatter.Format(input);
        }

        private object? FormatPagination(global::Quanero.Strawberry.GraphClient.PaginationInput input)
        {
            if (input is null)
            {
                return input;
            }
            return _paginationInputFormatter.Format(input);
        }

        private object? FormatProjectIds(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_iDFormatter.Format(element));
            }
            return list;
        }

        private object? FormatPsNames(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_stringFormatter.Format(element));
            }
            return list;
        }

        private object? FormatReturnAllVariations(global::System.Nullable<
                global::System.Boolean> input)
        {
            if (input is null)
            {
                return input;
            }
            return _booleanFormatter.Format(input);
        }

        private object? FormatStyles(global::System.Collections.Generic.IReadOnlyList<
                global::Quanero.Strawberry.GraphClient.StyleInput> input)
        {
            if (input is null)
            {
                return input;
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::Quanero.Strawberry.GraphClient.StyleInput element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_styleInputFormatter.Format(element));
            }
            return list;
        }

        private object? FormatUrl(global::System.String input)
        {
            if (input is null)
            {
                return input;
            }
            return _stringFormatter.Format(input);
        }

    }
}
