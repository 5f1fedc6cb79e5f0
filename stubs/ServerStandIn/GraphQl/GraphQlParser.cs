// Stands in for the GraphQL API server's request parsing: reads the executable GraphQL document a
// client posts (operations, fragments, fields with aliases and arguments, inline fragments,
// fragment spreads, variables, @include/@skip) into a small syntax tree.
using System.Globalization;
using System.Text;

namespace ServerStandIn.GraphQl;

public abstract class GqlSelection
{
    public List<(string Name, Dictionary<string, object?> Args)> Directives { get; } = [];
}

public sealed class GqlField : GqlSelection
{
    public string? Alias { get; init; }
    public required string Name { get; init; }
    public Dictionary<string, object?> Args { get; init; } = [];
    public List<GqlSelection>? SelectionSet { get; init; }
    public string ResponseKey => Alias ?? Name;
}

public sealed class GqlFragmentSpread : GqlSelection
{
    public required string Name { get; init; }
}

public sealed class GqlInlineFragment : GqlSelection
{
    public string? TypeCondition { get; init; }
    public required List<GqlSelection> SelectionSet { get; init; }
}

public sealed class GqlOperation
{
    public required string Kind { get; init; }
    public string? Name { get; init; }
    public Dictionary<string, object?> VariableDefaults { get; } = [];
    public required List<GqlSelection> SelectionSet { get; init; }
}

public sealed class GqlFragment
{
    public required string Name { get; init; }
    public required string TypeCondition { get; init; }
    public required List<GqlSelection> SelectionSet { get; init; }
}

public sealed class GqlDocument
{
    public List<GqlOperation> Operations { get; } = [];
    public Dictionary<string, GqlFragment> Fragments { get; } = [];
}

/// <summary>A variable reference inside an argument value, replaced by the executor.</summary>
public sealed record GqlVariable(string Name);

/// <summary>An enum literal; it reaches resolvers as its name (a string).</summary>
public sealed record GqlEnum(string Name);

public sealed class GqlSyntaxException(string message) : Exception(message);

public sealed class GraphQlParser
{
    private enum Kind { Punct, Name, Int, Float, String, End }

    private readonly List<(Kind Kind, string Text)> _tokens = [];
    private int _pos;

    private GraphQlParser(string source) => Tokenize(source);

    public static GqlDocument Parse(string source) => new GraphQlParser(source).ParseDocument();

    private void Tokenize(string s)
    {
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c) || c == ',' || c == '\uFEFF')
            {
                i++;
            }
            else if (c == '#')
            {
                while (i < s.Length && s[i] != '\n' && s[i] != '\r') i++;
            }
            else if (c == '.' && i + 2 < s.Length && s[i + 1] == '.' && s[i + 2] == '.')
            {
                _tokens.Add((Kind.Punct, "..."));
                i += 3;
            }
            else if ("!$&():=@[]{}|".Contains(c))
            {
                _tokens.Add((Kind.Punct, c.ToString()));
                i++;
            }
            else if (char.IsLetter(c) || c == '_')
            {
                int start = i;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                _tokens.Add((Kind.Name, s[start..i]));
            }
            else if (char.IsDigit(c) || c == '-')
            {
                int start = i;
                bool isFloat = false;
                i++;
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] is '.' or 'e' or 'E' or '+' or '-'))
                {
                    isFloat |= s[i] is '.' or 'e' or 'E';
                    i++;
                }

                _tokens.Add((isFloat ? Kind.Float : Kind.Int, s[start..i]));
            }
            else if (c == '"' && i + 2 < s.Length && s[i + 1] == '"' && s[i + 2] == '"')
            {
                int end = s.IndexOf("\"\"\"", i + 3, StringComparison.Ordinal);
                if (end < 0) throw new GqlSyntaxException("Unterminated block string");
                _tokens.Add((Kind.String, s[(i + 3)..end].Replace("\\\"\"\"", "\"\"\"").Trim()));
                i = end + 3;
            }
            else if (c == '"')
            {
                var sb = new StringBuilder();
                i++;
                while (i < s.Length && s[i] != '"')
                {
                    if (s[i] == '\\' && i + 1 < s.Length)
                    {
                        char e = s[i + 1];
                        i += 2;
                        switch (e)
                        {
                            case 'n': sb.Append('\n'); break;
                            case 'r': sb.Append('\r'); break;
                            case 't': sb.Append('\t'); break;
                            case 'b': sb.Append('\b'); break;
                            case 'f': sb.Append('\f'); break;
                            case 'u':
                                sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                                i += 4;
                                break;
                            default: sb.Append(e); break;
                        }
                    }
                    else
                    {
                        sb.Append(s[i++]);
                    }
                }

                if (i >= s.Length) throw new GqlSyntaxException("Unterminated string");
                i++;
                _tokens.Add((Kind.String, sb.ToString()));
            }
            else
            {
                throw new GqlSyntaxException($"Unexpected character '{c}' at {i}");
            }
        }

        _tokens.Add((Kind.End, string.Empty));
    }

    private (Kind Kind, string Text) Peek => _tokens[_pos];

    private bool IsPunct(string p) => Peek.Kind == Kind.Punct && Peek.Text == p;

    private void Expect(string p)
    {
        if (!IsPunct(p)) throw new GqlSyntaxException($"Expected '{p}' but found '{Peek.Text}'");
        _pos++;
    }

    private string ExpectName()
    {
        if (Peek.Kind != Kind.Name) throw new GqlSyntaxException($"Expected a name but found '{Peek.Text}'");
        return _tokens[_pos++].Text;
    }

    private GqlDocument ParseDocument()
    {
        var doc = new GqlDocument();
        while (Peek.Kind != Kind.End)
        {
            if (IsPunct("{"))
            {
                doc.Operations.Add(new GqlOperation { Kind = "query", SelectionSet = ParseSelectionSet() });
                continue;
            }

            string keyword = ExpectName();
            if (keyword == "fragment")
            {
                string name = ExpectName();
                if (ExpectName() != "on") throw new GqlSyntaxException("Expected 'on'");
                string type = ExpectName();
                ParseDirectives();
                doc.Fragments[name] = new GqlFragment { Name = name, TypeCondition = type, SelectionSet = ParseSelectionSet() };
            }
            else if (keyword is "query" or "mutation" or "subscription")
            {
                string? name = Peek.Kind == Kind.Name ? ExpectName() : null;
                var defaults = new Dictionary<string, object?>();
                if (IsPunct("("))
                {
                    _pos++;
                    while (!IsPunct(")"))
                    {
                        Expect("$");
                        string variable = ExpectName();
                        Expect(":");
                        SkipType();
                        if (IsPunct("="))
                        {
                            _pos++;
                            defaults[variable] = ParseValue();
                        }

                        ParseDirectives();
                    }

                    _pos++;
                }

                ParseDirectives();
                var operation = new GqlOperation { Kind = keyword, Name = name, SelectionSet = ParseSelectionSet() };
                foreach (var pair in defaults) operation.VariableDefaults[pair.Key] = pair.Value;
                doc.Operations.Add(operation);
            }
            else
            {
                throw new GqlSyntaxException($"Unexpected '{keyword}'");
            }
        }

        return doc;
    }

    private void SkipType()
    {
        if (IsPunct("["))
        {
            _pos++;
            SkipType();
            Expect("]");
        }
        else
        {
            ExpectName();
        }

        if (IsPunct("!")) _pos++;
    }

    private List<GqlSelection> ParseSelectionSet()
    {
        Expect("{");
        var selections = new List<GqlSelection>();
        while (!IsPunct("}"))
        {
            selections.Add(ParseSelection());
        }

        _pos++;
        return selections;
    }

    private GqlSelection ParseSelection()
    {
        if (IsPunct("..."))
        {
            _pos++;
            if (Peek.Kind == Kind.Name && Peek.Text != "on")
            {
                var spread = new GqlFragmentSpread { Name = ExpectName() };
                spread.Directives.AddRange(ParseDirectives());
                return spread;
            }

            string? typeCondition = null;
            if (Peek.Kind == Kind.Name && Peek.Text == "on")
            {
                _pos++;
                typeCondition = ExpectName();
            }

            var directives = ParseDirectives();
            var inline = new GqlInlineFragment { TypeCondition = typeCondition, SelectionSet = ParseSelectionSet() };
            inline.Directives.AddRange(directives);
            return inline;
        }

        string first = ExpectName();
        string? alias = null;
        string name = first;
        if (IsPunct(":"))
        {
            _pos++;
            alias = first;
            name = ExpectName();
        }

        var args = IsPunct("(") ? ParseArguments() : new Dictionary<string, object?>();
        var fieldDirectives = ParseDirectives();
        var field = new GqlField
        {
            Alias = alias,
            Name = name,
            Args = args,
            SelectionSet = IsPunct("{") ? ParseSelectionSet() : null
        };
        field.Directives.AddRange(fieldDirectives);
        return field;
    }

    private Dictionary<string, object?> ParseArguments()
    {
        Expect("(");
        var args = new Dictionary<string, object?>();
        while (!IsPunct(")"))
        {
            string name = ExpectName();
            Expect(":");
            args[name] = ParseValue();
        }

        _pos++;
        return args;
    }

    private List<(string, Dictionary<string, object?>)> ParseDirectives()
    {
        var directives = new List<(string, Dictionary<string, object?>)>();
        while (IsPunct("@"))
        {
            _pos++;
            string name = ExpectName();
            directives.Add((name, IsPunct("(") ? ParseArguments() : []));
        }

        return directives;
    }

    private object? ParseValue()
    {
        var token = Peek;
        switch (token.Kind)
        {
            case Kind.Punct when token.Text == "$":
                _pos++;
                return new GqlVariable(ExpectName());
            case Kind.Punct when token.Text == "[":
            {
                _pos++;
                var list = new List<object?>();
                while (!IsPunct("]")) list.Add(ParseValue());
                _pos++;
                return list;
            }
            case Kind.Punct when token.Text == "{":
            {
                _pos++;
                var obj = new Dictionary<string, object?>();
                while (!IsPunct("}"))
                {
                    string key = ExpectName();
                    Expect(":");
                    obj[key] = ParseValue();
                }

                _pos++;
                return obj;
            }
            case Kind.Int:
                _pos++;
                return long.Parse(token.Text, CultureInfo.InvariantCulture);
            case Kind.Float:
                _pos++;
                return double.Parse(token.Text, CultureInfo.InvariantCulture);
            case Kind.String:
                _pos++;
                return token.Text;
            case Kind.Name:
                _pos++;
                return token.Text switch
                {
                    "true" => true,
                    "false" => false,
                    "null" => null,
                    _ => new GqlEnum(token.Text)
                };
            default:
                throw new GqlSyntaxException($"Unexpected '{token.Text}' in a value");
        }
    }
}
