// Stands in for the GraphQL API server's execution engine: picks the operation by operationName,
// binds the posted variables, calls the root-field resolvers and shapes their objects to exactly
// the selection set the client asked for (aliases, __typename, fragments matched on type).
//
// Object values are IDictionary<string, object?> carrying "__typename". A field value may be a
// Func<object?> (computed when selected) or a Func<Dictionary<string, object?>, object?> (a field
// with arguments), so object graphs may refer back to each other without being built whole.
using System.Collections;
using System.Text.Json;

namespace ServerStandIn.GraphQl;

public delegate object? RootResolver(Dictionary<string, object?> args, GraphQlContext context);

public sealed class GraphQlContext
{
    public required string OperationName { get; init; }
    public required HttpContext Http { get; init; }
}

public sealed class GraphQlError(string message, string code) : Exception(message)
{
    public string Code { get; } = code;
}

public sealed class GraphQlExecutor
{
    private readonly Dictionary<string, RootResolver> _queries;
    private readonly Dictionary<string, RootResolver> _mutations;
    private readonly HashSet<string> _concreteTypes;

    public GraphQlExecutor(Dictionary<string, RootResolver> queries, Dictionary<string, RootResolver> mutations, IEnumerable<string> concreteTypes)
    {
        _queries = queries;
        _mutations = mutations;
        _concreteTypes = [.. concreteTypes];
    }

    /// <summary>Runs one request and returns the {"data", "errors"} answer.</summary>
    public Dictionary<string, object?> Execute(string query, string? operationName, JsonElement? variables, HttpContext http)
    {
        var errors = new List<object>();
        var answer = new Dictionary<string, object?>();
        GqlDocument document;
        try
        {
            document = GraphQlParser.Parse(query);
        }
        catch (GqlSyntaxException ex)
        {
            answer["errors"] = new List<object> { Error(ex.Message, "GRAPHQL_PARSE_FAILED", null) };
            return answer;
        }

        GqlOperation? operation = operationName is null
            ? document.Operations.Count == 1 ? document.Operations[0] : null
            : document.Operations.FirstOrDefault(o => o.Name == operationName);
        if (operation is null)
        {
            answer["errors"] = new List<object> { Error($"Operation '{operationName}' is not in the document", "GRAPHQL_VALIDATION_FAILED", null) };
            return answer;
        }

        var vars = new Dictionary<string, object?>(operation.VariableDefaults);
        if (variables is { ValueKind: JsonValueKind.Object } v)
        {
            foreach (JsonProperty property in v.EnumerateObject())
            {
                vars[property.Name] = FromJson(property.Value);
            }
        }

        var run = new Run(this, document, vars);
        var context = new GraphQlContext { OperationName = operation.Name ?? string.Empty, Http = http };
        var resolvers = operation.Kind == "mutation" ? _mutations : _queries;
        var data = new Dictionary<string, object?>();
        foreach (var (key, fields) in run.Collect(operation.Kind == "mutation" ? "Mutation" : "Query", operation.SelectionSet))
        {
            GqlField field = fields[0];
            if (field.Name == "__typename")
            {
                data[key] = operation.Kind == "mutation" ? "Mutation" : "Query";
                continue;
            }

            if (!resolvers.TryGetValue(field.Name, out RootResolver? resolver))
            {
                errors.Add(Error($"The field '{field.Name}' does not exist on the type '{operation.Kind}'", "GRAPHQL_VALIDATION_FAILED", key));
                data[key] = null;
                continue;
            }

            try
            {
                object? value = resolver(run.BindArgs(field.Args), context);
                data[key] = run.Complete(value, run.Merge(fields));
            }
            catch (GraphQlError ex)
            {
                errors.Add(Error(ex.Message, ex.Code, key));
                data[key] = null;
            }
        }

        answer["data"] = data;
        if (errors.Count > 0)
        {
            answer["errors"] = errors;
        }

        return answer;
    }

    private static Dictionary<string, object?> Error(string message, string code, string? path) => new()
    {
        ["message"] = message,
        ["path"] = path is null ? null : new List<object> { path },
        ["extensions"] = new Dictionary<string, object?> { ["code"] = code }
    };

    public static object? FromJson(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Object => element.EnumerateObject().ToDictionary(p => p.Name, p => FromJson(p.Value)),
        JsonValueKind.Array => element.EnumerateArray().Select(FromJson).ToList(),
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.TryGetInt64(out long l) ? l : element.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null
    };

    private sealed class Run(GraphQlExecutor owner, GqlDocument document, Dictionary<string, object?> variables)
    {
        public Dictionary<string, object?> BindArgs(Dictionary<string, object?> args) =>
            args.ToDictionary(a => a.Key, a => Bind(a.Value));

        private object? Bind(object? value) => value switch
        {
            GqlVariable v => variables.GetValueOrDefault(v.Name),
            GqlEnum e => e.Name,
            List<object?> list => list.Select(Bind).ToList(),
            Dictionary<string, object?> obj => obj.ToDictionary(p => p.Key, p => Bind(p.Value)),
            _ => value
        };

        private bool Included(GqlSelection selection)
        {
            foreach (var (name, args) in selection.Directives)
            {
                bool condition = Bind(args.GetValueOrDefault("if")) is true;
                if ((name == "include" && !condition) || (name == "skip" && condition))
                {
                    return false;
                }
            }

            return true;
        }

        private bool Applies(string? typeCondition, string typeName) =>
            typeCondition is null || typeCondition == typeName || !owner._concreteTypes.Contains(typeCondition);

        /// <summary>Groups the selections that apply to the type by response key, in order.</summary>
        public List<(string Key, List<GqlField> Fields)> Collect(string typeName, IEnumerable<GqlSelection> selections)
        {
            var result = new List<(string Key, List<GqlField> Fields)>();
            CollectInto(typeName, selections, result, []);
            return result;
        }

        private void CollectInto(string typeName, IEnumerable<GqlSelection> selections, List<(string Key, List<GqlField> Fields)> result, HashSet<string> visited)
        {
            foreach (GqlSelection selection in selections)
            {
                if (!Included(selection))
                {
                    continue;
                }

                switch (selection)
                {
                    case GqlField field:
                        int index = result.FindIndex(r => r.Key == field.ResponseKey);
                        if (index >= 0) result[index].Fields.Add(field);
                        else result.Add((field.ResponseKey, [field]));
                        break;
                    case GqlInlineFragment inline when Applies(inline.TypeCondition, typeName):
                        CollectInto(typeName, inline.SelectionSet, result, visited);
                        break;
                    case GqlFragmentSpread spread when visited.Add(spread.Name)
                                                        && document.Fragments.TryGetValue(spread.Name, out GqlFragment? fragment)
                                                        && Applies(fragment.TypeCondition, typeName):
                        CollectInto(typeName, fragment.SelectionSet, result, visited);
                        visited.Remove(spread.Name);
                        break;
                }
            }
        }

        public List<GqlSelection>? Merge(List<GqlField> fields)
        {
            var sets = fields.Where(f => f.SelectionSet is not null).ToList();
            return sets.Count == 0 ? null : sets.SelectMany(f => f.SelectionSet!).ToList();
        }

        public object? Complete(object? value, List<GqlSelection>? selectionSet)
        {
            if (value is Func<object?> lazy)
            {
                value = lazy();
            }

            if (value is null)
            {
                return null;
            }

            if (selectionSet is null)
            {
                return value switch
                {
                    DateTimeOffset d => d.ToString("O"),
                    DateTime d => d.ToString("O"),
                    Enum e => e.ToString(),
                    _ => value
                };
            }

            if (value is IDictionary<string, object?> node)
            {
                string typeName = node.TryGetValue("__typename", out object? t) ? t as string ?? string.Empty : string.Empty;
                var shaped = new Dictionary<string, object?>();
                foreach (var (key, fields) in Collect(typeName, selectionSet))
                {
                    GqlField field = fields[0];
                    if (field.Name == "__typename")
                    {
                        shaped[key] = typeName;
                        continue;
                    }

                    object? raw = node.TryGetValue(field.Name, out object? r) ? r : null;
                    if (raw is Func<Dictionary<string, object?>, object?> withArgs)
                    {
                        raw = withArgs(BindArgs(field.Args));
                    }

                    shaped[key] = Complete(raw, Merge(fields));
                }

                return shaped;
            }

            if (value is IEnumerable items and not string)
            {
                var list = new List<object?>();
                foreach (object? item in items)
                {
                    list.Add(Complete(item, selectionSet));
                }

                return list;
            }

            return value;
        }
    }
}
