// Replaces the Realm package: the Realm query language as its callers use it, evaluated over the
// objects: comparisons (==, =, !=, <>, <, <=, >, >=, each with [c] for case-insensitive text),
// BEGINSWITH/ENDSWITH/CONTAINS/LIKE, AND/&&, OR/||, NOT/!, parentheses, "x IN {a, b}",
// "$0 IN ListProperty", ".@count"/".@size", dotted paths into embedded objects and lists (any
// element matches), $n arguments, string/number/true/false/nil/NULL literals, TRUEPREDICATE,
// FALSEPREDICATE, then SORT(a ASC, b DESC), DISTINCT(a) and LIMIT(n).
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Realms;

internal static class RealmQuery
{
    public static IEnumerable<T> Apply<T>(IEnumerable<T> source, string predicate, QueryArgument[] arguments)
    {
        var parser = new Parser(Tokenize(predicate), arguments);
        var query = parser.ParseQuery();
        var result = source.Where(item => item is not null && query.Predicate(item));
        if (query.Sort.Count > 0)
        {
            IOrderedEnumerable<T>? ordered = null;
            foreach (var (path, ascending) in query.Sort)
            {
                Func<T, object?> key = item => Resolve(item!, path);
                ordered = ordered == null
                    ? ascending ? result.OrderBy(key, ValueComparer.Instance) : result.OrderByDescending(key, ValueComparer.Instance)
                    : ascending ? ordered.ThenBy(key, ValueComparer.Instance) : ordered.ThenByDescending(key, ValueComparer.Instance);
            }

            result = ordered!;
        }

        foreach (var path in query.Distinct)
        {
            result = result.DistinctBy(item => Resolve(item!, path), ValueEquality.Instance);
        }

        if (query.Limit is { } limit)
        {
            result = result.Take(limit);
        }

        // The result is a list taken at call time; Realm's query results are live and follow later
        // writes, but these do not.
        return result.ToList();
    }

    private sealed record Query(Func<object, bool> Predicate, List<(string[] Path, bool Ascending)> Sort, List<string[]> Distinct, int? Limit);

    private enum Kind { Word, Path, Text, Number, Argument, Symbol, End }

    private readonly record struct Token(Kind Kind, string Text);

    private static List<Token> Tokenize(string text)
    {
        var tokens = new List<Token>();
        var i = 0;
        while (i < text.Length)
        {
            var c = text[i];
            if (char.IsWhiteSpace(c))
            {
                i++;
            }
            else if (c is '"' or '\'')
            {
                var sb = new StringBuilder();
                i++;
                while (i < text.Length && text[i] != c)
                {
                    if (text[i] == '\\' && i + 1 < text.Length)
                    {
                        i++;
                    }

                    sb.Append(text[i++]);
                }

                i++;
                tokens.Add(new Token(Kind.Text, sb.ToString()));
            }
            else if (c == '$')
            {
                var start = ++i;
                while (i < text.Length && char.IsDigit(text[i]))
                {
                    i++;
                }

                tokens.Add(new Token(Kind.Argument, text[start..i]));
            }
            else if (char.IsDigit(c) || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
            {
                var start = i++;
                while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
                {
                    i++;
                }

                tokens.Add(new Token(Kind.Number, text[start..i]));
            }
            else if (char.IsLetter(c) || c is '_' or '@')
            {
                var start = i;
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] is '_' or '@' or '.'))
                {
                    i++;
                }

                var word = text[start..i];
                tokens.Add(new Token(word.Contains('.') ? Kind.Path : Kind.Word, word));
            }
            else
            {
                var two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                if (two is "==" or "!=" or "<>" or "<=" or ">=" or "&&" or "||")
                {
                    tokens.Add(new Token(Kind.Symbol, two));
                    i += 2;
                }
                else
                {
                    tokens.Add(new Token(Kind.Symbol, c.ToString()));
                    i++;
                }
            }
        }

        tokens.Add(new Token(Kind.End, ""));
        return tokens;
    }

    private sealed class Parser(List<Token> tokens, QueryArgument[] arguments)
    {
        private int _position;

        private Token Peek => tokens[_position];

        private bool IsWord(string word) => Peek.Kind == Kind.Word && Peek.Text.Equals(word, StringComparison.OrdinalIgnoreCase);

        private bool IsSymbol(string symbol) => Peek.Kind == Kind.Symbol && Peek.Text == symbol;

        private Token Next() => tokens[_position++];

        private void Expect(string symbol)
        {
            if (!IsSymbol(symbol))
            {
                throw Error($"'{symbol}' expected");
            }

            _position++;
        }

        private ArgumentException Error(string message)
            => new($"Invalid predicate: {message} at '{Peek.Text}' ({string.Join(" ", tokens.Select(t => t.Text))})");

        public Query ParseQuery()
        {
            var predicate = ParseOr();
            var sort = new List<(string[], bool)>();
            var distinct = new List<string[]>();
            int? limit = null;
            while (Peek.Kind != Kind.End)
            {
                if (IsWord("SORT"))
                {
                    Next();
                    Expect("(");
                    do
                    {
                        var path = Next().Text.Split('.');
                        var ascending = true;
                        if (IsWord("DESC") || IsWord("DESCENDING"))
                        {
                            ascending = false;
                            Next();
                        }
                        else if (IsWord("ASC") || IsWord("ASCENDING"))
                        {
                            Next();
                        }

                        sort.Add((path, ascending));
                    }
                    while (IsSymbol(",") && Next().Kind == Kind.Symbol);

                    Expect(")");
                }
                else if (IsWord("DISTINCT"))
                {
                    Next();
                    Expect("(");
                    do
                    {
                        distinct.Add(Next().Text.Split('.'));
                    }
                    while (IsSymbol(",") && Next().Kind == Kind.Symbol);

                    Expect(")");
                }
                else if (IsWord("LIMIT"))
                {
                    Next();
                    Expect("(");
                    limit = int.Parse(Next().Text, CultureInfo.InvariantCulture);
                    Expect(")");
                }
                else
                {
                    throw Error("end of predicate expected");
                }
            }

            return new Query(predicate, sort, distinct, limit);
        }

        private Func<object, bool> ParseOr()
        {
            var left = ParseAnd();
            while (IsWord("OR") || IsSymbol("||"))
            {
                Next();
                var l = left;
                var r = ParseAnd();
                left = item => l(item) || r(item);
            }

            return left;
        }

        private Func<object, bool> ParseAnd()
        {
            var left = ParseNot();
            while (IsWord("AND") || IsSymbol("&&"))
            {
                Next();
                var l = left;
                var r = ParseNot();
                left = item => l(item) && r(item);
            }

            return left;
        }

        private Func<object, bool> ParseNot()
        {
            if (IsWord("NOT") || IsSymbol("!"))
            {
                Next();
                var inner = ParseNot();
                return item => !inner(item);
            }

            if (IsSymbol("("))
            {
                Next();
                var inner = ParseOr();
                Expect(")");
                return inner;
            }

            if (IsWord("TRUEPREDICATE"))
            {
                Next();
                return _ => true;
            }

            if (IsWord("FALSEPREDICATE"))
            {
                Next();
                return _ => false;
            }

            return ParseComparison();
        }

        private Func<object, bool> ParseComparison()
        {
            var left = ParseOperand();
            string op;
            // Realm's BETWEEN operator is not recognised here and ends in a "comparison expected"
            // error.
            if (IsWord("IN"))
            {
                op = "IN";
            }
            else if (Peek.Kind == Kind.Word && Peek.Text.ToUpperInvariant() is "BEGINSWITH" or "ENDSWITH" or "CONTAINS" or "LIKE")
            {
                op = Peek.Text.ToUpperInvariant();
            }
            else if (Peek.Kind == Kind.Symbol && Peek.Text is "==" or "=" or "!=" or "<>" or "<" or "<=" or ">" or ">=")
            {
                op = Peek.Text;
            }
            else
            {
                throw Error("comparison expected");
            }

            Next();
            var ignoreCase = false;
            if (IsSymbol("["))
            {
                Next();
                // Only the c flag has an effect; Realm also accepts d for diacritic-insensitive
                // text, which this stub ignores.
                ignoreCase = Next().Text.Contains('c', StringComparison.OrdinalIgnoreCase);
                Expect("]");
            }

            var right = ParseOperand();
            return item => Evaluate(op, ignoreCase, left(item), right(item));
        }

        private Func<object, object?> ParseOperand()
        {
            var token = Next();
            switch (token.Kind)
            {
                case Kind.Argument:
                    var value = arguments[int.Parse(token.Text, CultureInfo.InvariantCulture)].Value;
                    return _ => value;
                case Kind.Text:
                    return _ => token.Text;
                case Kind.Number:
                    object number = token.Text.Contains('.')
                        ? double.Parse(token.Text, CultureInfo.InvariantCulture)
                        : long.Parse(token.Text, CultureInfo.InvariantCulture);
                    return _ => number;
                case Kind.Symbol when token.Text == "{":
                    var items = new List<Func<object, object?>>();
                    while (!IsSymbol("}"))
                    {
                        items.Add(ParseOperand());
                        if (IsSymbol(","))
                        {
                            Next();
                        }
                    }

                    Next();
                    return item => new ValueList(items.Select(f => f(item)));
                case Kind.Word when token.Text.Equals("true", StringComparison.OrdinalIgnoreCase):
                    return _ => true;
                case Kind.Word when token.Text.Equals("false", StringComparison.OrdinalIgnoreCase):
                    return _ => false;
                case Kind.Word when token.Text.ToLowerInvariant() is "nil" or "null":
                    return _ => null;
                // Realm also takes ANY, ALL or NONE before a path, and aggregates such as @sum,
                // @avg, @min and @max. Here those words are read as property names, so Member
                // throws for them.
                case Kind.Word or Kind.Path:
                    var path = token.Text.Split('.');
                    return item => Resolve(item, path);
                // Realm's typed literals such as oid(...) and uuid(...) are not recognised here
                // and end in a parse error.
                default:
                    throw new ArgumentException($"Invalid predicate: unexpected '{token.Text}'");
            }
        }
    }

    /// <summary>Several values a comparison matches when any of them does.</summary>
    private sealed class ValueList(IEnumerable<object?> values) : List<object?>(values);

    private static object? Resolve(object item, string[] path)
    {
        object? current = item;
        foreach (var segment in path)
        {
            if (current is null)
            {
                return null;
            }

            if (segment is "@count" or "@size")
            {
                current = current is ValueList many ? new ValueList(many.Select(Count)) : Count(current);
            }
            else if (current is ValueList many)
            {
                current = new ValueList(many.SelectMany(v => Flatten(Member(v, segment))));
            }
            else if (IsCollection(current))
            {
                current = new ValueList(((IEnumerable)current).Cast<object?>().SelectMany(v => Flatten(Member(v, segment))));
            }
            else
            {
                current = Member(current, segment);
            }
        }

        // A list property compares like its items: the comparison holds when it holds for any.
        return IsCollection(current) && current is not ValueList ? new ValueList(((IEnumerable)current!).Cast<object?>()) : current;
    }

    private static bool IsCollection(object? value) => value is IEnumerable and not string and not byte[] and not IDictionary;

    private static IEnumerable<object?> Flatten(object? value)
        => IsCollection(value) ? ((IEnumerable)value!).Cast<object?>() : [value];

    private static object? Member(object? target, string name)
    {
        if (target is null)
        {
            return null;
        }

        if (target is IDictionary dictionary)
        {
            return dictionary.Contains(name) ? dictionary[name] : null;
        }

        var property = ModelMapper.Member(target.GetType(), name)
                       ?? throw new ArgumentException($"Invalid predicate: {target.GetType().Name} has no property '{name}'");
        return property.GetValue(target);
    }

    private static object? Count(object? value) => value switch
    {
        null => 0L,
        string s => (long)s.Length,
        ICollection c => (long)c.Count,
        IEnumerable e => (long)e.Cast<object?>().Count(),
        _ => 1L,
    };

    private static bool Evaluate(string op, bool ignoreCase, object? left, object? right)
    {
        if (op == "IN")
        {
            return right is ValueList candidates
                ? candidates.Any(c => Evaluate("==", ignoreCase, left, c))
                : Evaluate("==", ignoreCase, left, right);
        }

        if (left is ValueList many)
        {
            return many.Any(l => Evaluate(op, ignoreCase, l, right));
        }

        if (right is ValueList manyRight)
        {
            return manyRight.Any(r => Evaluate(op, ignoreCase, left, r));
        }

        switch (op)
        {
            case "BEGINSWITH" or "ENDSWITH" or "CONTAINS" or "LIKE":
                if (left is not string text || right is not string pattern)
                {
                    return false;
                }

                var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                return op switch
                {
                    "BEGINSWITH" => text.StartsWith(pattern, comparison),
                    "ENDSWITH" => text.EndsWith(pattern, comparison),
                    "CONTAINS" => text.Contains(pattern, comparison),
                    _ => Regex.IsMatch(text, "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None),
                };
            case "==" or "=":
                return ValueEquality.Equal(left, right, ignoreCase);
            case "!=" or "<>":
                return !ValueEquality.Equal(left, right, ignoreCase);
        }

        if (left is null || right is null)
        {
            return false;
        }

        var order = ValueComparer.Compare(left, right, ignoreCase);
        return op switch
        {
            "<" => order < 0,
            "<=" => order <= 0,
            ">" => order > 0,
            ">=" => order >= 0,
            _ => throw new ArgumentException($"Invalid predicate: unknown operator '{op}'"),
        };
    }

    private static bool IsNumber(object value) => value is byte or short or int or long or float or double or decimal or ushort or uint or ulong or sbyte;

    /// <summary>Orders values of one kind: numbers by value, text ordinally, dates by instant; nulls first.</summary>
    private sealed class ValueComparer : IComparer<object?>
    {
        public static readonly ValueComparer Instance = new();

        public int Compare(object? x, object? y) => Compare(x, y, false);

        public static int Compare(object? x, object? y, bool ignoreCase)
        {
            if (x is null || y is null)
            {
                return x is null ? (y is null ? 0 : -1) : 1;
            }

            if (IsNumber(x) && IsNumber(y))
            {
                return Convert.ToDecimal(x, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(y, CultureInfo.InvariantCulture));
            }

            if (x is string xs && y is string ys)
            {
                return ignoreCase ? string.Compare(xs, ys, StringComparison.OrdinalIgnoreCase) : string.CompareOrdinal(xs, ys);
            }

            if (x is Enum || y is Enum)
            {
                return string.CompareOrdinal(x.ToString(), y.ToString());
            }

            if (x.GetType() != y.GetType())
            {
                y = Conv.To(y, x.GetType());
            }

            return x is IComparable comparable ? comparable.CompareTo(y) : 0;
        }
    }

    private sealed class ValueEquality : IEqualityComparer<object?>
    {
        public static readonly ValueEquality Instance = new();

        public static bool Equal(object? x, object? y, bool ignoreCase)
        {
            if (x is null || y is null)
            {
                return x is null && y is null;
            }

            if (x is Enum || y is Enum)
            {
                return string.Equals(x.ToString(), y.ToString(), ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            }

            if (x is string xs && y is string ys)
            {
                return string.Equals(xs, ys, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            }

            try
            {
                return ValueComparer.Compare(x, y, ignoreCase) == 0;
            }
            catch (Exception ex) when (ex is InvalidCastException or FormatException)
            {
                return false;
            }
        }

        bool IEqualityComparer<object?>.Equals(object? x, object? y) => Equal(x, y, false);

        public int GetHashCode(object? obj) => obj is null ? 0 : IsNumber(obj) ? Convert.ToDecimal(obj, CultureInfo.InvariantCulture).GetHashCode() : obj.GetHashCode();
    }
}
