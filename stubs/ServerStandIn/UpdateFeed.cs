// Stands in for the update server (023's UpdateServer:VersionUrl, DeprecationBlocklistUrl and the
// DownloadUrl of the version XML): serves the files of the feed folder (data/feed, or --feed DIR).
//   GET|HEAD /update/{file}   the file; in .xml and .json files "{BaseUrl}" becomes this server's
//                             base URL and "{sha256:NAME}" the SHA-256 (hex) of feed file NAME, so the
//                             version XML names the zip that is really there
//   PUT      /update/{file}   test hook: writes the body as the feed file (e.g. update.zip)
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace ServerStandIn;

public sealed partial class UpdateFeed
{
    private readonly string _dir;

    public UpdateFeed(string dir)
    {
        _dir = Path.GetFullPath(dir);
        Directory.CreateDirectory(_dir);
    }

    [GeneratedRegex(@"\{sha256:([^}]+)\}")]
    private static partial Regex Sha256Placeholder();

    public void Map(WebApplication app)
    {
        app.MapMethods("/update/{**file}", ["GET", "HEAD"], async (string file, HttpContext http) =>
        {
            string? path = Resolve(file);
            if (path is null || !File.Exists(path))
            {
                return Results.NotFound();
            }

            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (extension is not (".xml" or ".json"))
            {
                return Results.File(path, extension == ".zip" ? "application/zip" : "application/octet-stream", enableRangeProcessing: true);
            }

            string text = await File.ReadAllTextAsync(path);
            text = text.Replace("{BaseUrl}", $"{http.Request.Scheme}://{http.Request.Host}", StringComparison.Ordinal);
            text = Sha256Placeholder().Replace(text, m =>
            {
                string? target = Resolve(m.Groups[1].Value);
                return target is not null && File.Exists(target)
                    ? Convert.ToHexStringLower(SHA256.HashData(File.ReadAllBytes(target)))
                    : string.Empty;
            });
            return Results.Text(text, extension == ".xml" ? "application/xml" : "application/json");
        });

        app.MapPut("/update/{**file}", async (string file, HttpContext http) =>
        {
            string? path = Resolve(file);
            if (path is null)
            {
                return Results.BadRequest();
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            await using (FileStream stream = File.Create(path))
            {
                await http.Request.Body.CopyToAsync(stream);
            }

            return Results.Json(new { file, sha256 = Convert.ToHexStringLower(SHA256.HashData(await File.ReadAllBytesAsync(path))) });
        });
    }

    /// <summary>The feed file's full path, or null when the name leaves the feed folder.</summary>
    private string? Resolve(string file)
    {
        string path = Path.GetFullPath(Path.Combine(_dir, file));
        return path.StartsWith(_dir + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? path : null;
    }
}
