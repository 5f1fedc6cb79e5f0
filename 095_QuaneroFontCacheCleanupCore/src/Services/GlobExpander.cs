/*
 * Expands a path pattern, where '*' may appear inside any segment, into the existing files and
 * directories it matches. ExpandGlob validates the pattern, splits it into a root and segments,
 * then walks the segments left to right. A literal segment is appended to every current path,
 * while a wildcard segment replaces each current path with its matching directory entries. The
 * result keeps only paths that are at least MinPathLength long, exist, and stay under the
 * pattern's literal prefix. Invalid patterns and unreadable directories shrink the result rather
 * than throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Text.RegularExpressions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontCacheCleanup.Core.Services
{
    public class GlobExpander : IGlobExpander
    {
        private readonly IFileSystem _fileSystem;
        private readonly ISystemInfo _systemInfo;
        /// <summary>
        /// Results shorter than this many characters are dropped, which keeps drive roots and
        /// shallow folders out of the output.
        /// </summary>
        private const int MinPathLength = 20;

        public GlobExpander(IFileSystem fileSystem, ISystemInfo systemInfo)
        {
            _fileSystem = fileSystem;
            _systemInfo = systemInfo;
        }

        public List<string> ExpandGlob(string pattern)
        {
            if (!TryValidatePattern(pattern, out var literalBasePath))
            {
                return new List<string>();
            }

            // Drive-letter parsing uses the platform reported by ISystemInfo but the runtime's
            // separator, so the two must agree.
            var isWindows = _systemInfo.Platform == Platform.Windows;
            var separator = Path.DirectorySeparatorChar;
            var (basePath, segments) = ParsePattern(pattern, separator, isWindows);

            var currentPaths = new List<string> { basePath };
            foreach (var segment in segments)
            {
                // Literal segments are combined without an existence check. Missing paths are
                // removed later by FilterValidPaths or match nothing in the next wildcard step.
                currentPaths = segment.Contains('*')
                    ? ExpandWildcardSegment(segment, currentPaths, isWindows)
                    : currentPaths.Select(p => Path.Combine(p, segment)).ToList();
            }

            return FilterValidPaths(currentPaths, literalBasePath, isWindows);
        }

        private static bool TryValidatePattern(string pattern, out string literalBasePath)
        {
            literalBasePath = string.Empty;

            if (string.IsNullOrWhiteSpace(pattern))
            {
                return false;
            }

            var separator = Path.DirectorySeparatorChar;
            // Empty pieces are dropped, so doubled or trailing separators create no empty
            // segments.
            var segments = pattern.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            if (segments.Length == 0)
            {
                return false;
            }

            // Any . or .. segment is refused, so a pattern cannot climb above its literal base.
            if (segments.Any(segment => segment == "." || segment == ".."))
            {
                return false;
            }

            literalBasePath = GetLiteralBasePath(pattern, separator);
            if (string.IsNullOrWhiteSpace(literalBasePath))
            {
                return false;
            }

            // A literal base that is only a root separator is refused.
            if (literalBasePath == "/" || literalBasePath == "\\")
            {
                return false;
            }

            // A pattern made of a single drive segment, such as C: or C:\, is refused.
            if (segments.Length == 1 && segments[0].EndsWith(':'))
            {
                return false;
            }

            return true;
        }

        private static string GetLiteralBasePath(string pattern, char separator)
        {
            var firstWildcard = pattern.IndexOf('*');
            if (firstWildcard < 0)
            {
                return pattern;
            }

            var beforeWildcard = pattern.Substring(0, firstWildcard);
            var lastSeparator = beforeWildcard.LastIndexOf(separator);
            if (lastSeparator < 0)
            {
                return beforeWildcard;
            }

            return beforeWildcard.Substring(0, lastSeparator + 1);
        }

        private static (string basePath, string[] segments) ParsePattern(
            string pattern, char separator, bool isWindows)
        {
            var segments = pattern.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            if (isWindows)
            {
                // On Windows the drive segment plus separator, e.g. C:\, becomes the root and the
                // remaining segments follow. Elsewhere the root is / and every segment is walked.
                // Validation guarantees at least one segment, so segments[0] exists.
                return (segments[0] + separator, segments[1..]);
            }

            return (separator.ToString(), segments);
        }

        private List<string> ExpandWildcardSegment(
            string segment, List<string> currentPaths, bool isWindows)
        {
            var regex = CreateGlobRegex(segment, isWindows);
            var expandedPaths = new List<string>();

            foreach (var path in currentPaths)
            {
                var matches = GetMatchingEntries(path, regex);
                expandedPaths.AddRange(matches);
            }

            return expandedPaths;
        }

        private static Regex CreateGlobRegex(string segment, bool isWindows)
        {
            // Regex.Escape turns * into \*, which becomes .*, so only * is a wildcard and ?
            // matches literally; for example, *.db becomes ^.*\.db$. Matching ignores case only on
            // Windows and times out after one second.
            var pattern = Regex.Escape(segment).Replace("\\*", ".*");
            var options = isWindows ? RegexOptions.IgnoreCase : RegexOptions.None;
            return new Regex($"^{pattern}$", options, TimeSpan.FromSeconds(1));
        }

        private List<string> GetMatchingEntries(string path, Regex regex)
        {
            var results = new List<string>();
            // Access errors and regex timeouts end the scan of this directory, but entries matched
            // before the failure are still returned.
            try
            {
                if (!_fileSystem.Directory.Exists(path))
                {
                    return results;
                }

                // Files and directories are both returned, so a later segment appended to a file
                // path simply finds nothing.
                var entries = _fileSystem.Directory.GetFileSystemEntries(path);
                foreach (var entry in entries)
                {
                    var entryName = Path.GetFileName(entry);
                    if (regex.IsMatch(entryName))
                    {
                        results.Add(entry);
                    }
                }
            }
            catch
            {
                // Ignore paths that cannot be enumerated
            }

            return results;
        }

        private List<string> FilterValidPaths(
            List<string> paths, string literalBasePath, bool isWindows)
        {
            return paths.Where(path => IsValidPath(path, literalBasePath, isWindows)).ToList();
        }

        private bool IsValidPath(string path, string literalBasePath, bool isWindows)
        {
            if (path.Length < MinPathLength)
            {
                return false;
            }

            // Existence is checked here because literal segments were never tested.
            if (!_fileSystem.File.Exists(path) && !_fileSystem.Directory.Exists(path))
            {
                return false;
            }

            try
            {
                // Both sides are made absolute before comparing, and any exception from
                // GetFullPath rejects the path.
                var canonicalPath = _fileSystem.Path.GetFullPath(path);
                var canonicalBase = _fileSystem.Path.GetFullPath(literalBasePath);

                return IsPathUnderRoot(canonicalPath, canonicalBase, isWindows);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Tests prefix containment on a segment boundary. With base /a/b, the paths /a/b and
        /// /a/b/c pass, but /a/bc fails because the character after the prefix is not a separator.
        /// A base ending in a separator already ends on a boundary, so any prefix match passes.
        /// Case is ignored only on Windows.
        /// </summary>
        internal static bool IsPathUnderRoot(string canonicalPath, string canonicalBase, bool isWindows)
        {
            var comparison = isWindows ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            if (!canonicalPath.StartsWith(canonicalBase, comparison))
            {
                return false;
            }

            if (canonicalPath.Length == canonicalBase.Length)
            {
                return true;
            }

            var separator = Path.DirectorySeparatorChar;
            if (canonicalBase.EndsWith(separator))
            {
                return true;
            }

            return canonicalPath[canonicalBase.Length] == separator
                || canonicalPath[canonicalBase.Length] == Path.AltDirectorySeparatorChar;
        }
    }
}
