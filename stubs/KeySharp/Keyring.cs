// Replaces the KeySharp package (Keyring, KeyringException) on this machine: the package stores
// secrets in the OS key store, which on Linux is the Secret Service (libsecret over D-Bus), and this
// machine has none. This stand-in keeps the entries in a per-user file instead
// ($KEYSHARP_STANDIN_FILE, default $XDG_DATA_HOME or ~/.local/share, then keysharp-standin/keyring.json),
// readable by the owner only, keyed by package, service and user name as the key store is.
using System.Text.Json;

namespace KeySharp;

public static class Keyring
{
    private static readonly object Sync = new();

    public static void SetPassword(string package, string service, string user, string password)
    {
        Update(entries => entries[Key(package, service, user)] = password);
    }

    /// <summary>Throws a KeyringException of type NotFound when there is no such entry.</summary>
    public static string GetPassword(string package, string service, string user)
    {
        lock (Sync)
        {
            if (Load().TryGetValue(Key(package, service, user), out string? password))
            {
                return password;
            }
        }

        throw new KeyringException(ErrorType.NotFound, $"No entry for {package}/{service}/{user}");
    }

    public static void DeletePassword(string package, string service, string user)
    {
        bool removed = false;
        Update(entries => removed = entries.Remove(Key(package, service, user)));
        if (!removed)
        {
            throw new KeyringException(ErrorType.NotFound, $"No entry for {package}/{service}/{user}");
        }
    }

    private static string Key(string package, string service, string user) => $"{package}\u001f{service}\u001f{user}";

    private static string StorePath()
    {
        string? file = Environment.GetEnvironmentVariable("KEYSHARP_STANDIN_FILE");
        if (!string.IsNullOrEmpty(file))
        {
            return file;
        }

        string? dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        if (string.IsNullOrEmpty(dataHome))
        {
            dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
        }

        return Path.Combine(dataHome, "keysharp-standin", "keyring.json");
    }

    private static Dictionary<string, string> Load()
    {
        string path = StorePath();
        try
        {
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new()
                : new();
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException or JsonException)
        {
            throw new KeyringException(ErrorType.ReadError, $"Cannot read the key store {path}: {e.Message}");
        }
    }

    private static void Update(Action<Dictionary<string, string>> change)
    {
        lock (Sync)
        {
            Dictionary<string, string> entries = Load();
            change(entries);
            string path = StorePath();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                string temp = path + ".tmp";
                File.WriteAllText(temp, JsonSerializer.Serialize(entries));
                if (!OperatingSystem.IsWindows())
                {
                    File.SetUnixFileMode(temp, UnixFileMode.UserRead | UnixFileMode.UserWrite);
                }

                File.Move(temp, path, overwrite: true);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                throw new KeyringException(ErrorType.WriteError, $"Cannot write the key store {path}: {e.Message}");
            }
        }
    }
}

public enum ErrorType
{
    NotFound,
    ReadError,
    WriteError
}

public class KeyringException(ErrorType type, string message) : Exception(message)
{
    public ErrorType Type { get; } = type;
}
