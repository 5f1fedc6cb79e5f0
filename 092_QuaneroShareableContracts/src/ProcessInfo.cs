/*
 * Immutable snapshot of a process's id, name and optional executable path, built by a constructor
 * or an object initializer.
 */
namespace Quanero.Shareable.Contracts;

public sealed record ProcessInfo
{
    public int Id { get; init; }

    public string Name { get; init; } = string.Empty;

    /// <summary>
    /// Null unless the three-argument constructor or an initializer sets it.
    /// </summary>
    public string? ExecutablePath { get; init; }

    public ProcessInfo()
    {
    }

    public ProcessInfo(int id, string name)
    {
        Id = id;
        Name = name;
    }

    public ProcessInfo(int id, string name, string executablePath)
    {
        Id = id;
        Name = name;
        ExecutablePath = executablePath;
    }
}
