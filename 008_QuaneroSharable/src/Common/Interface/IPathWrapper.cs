/*
 * Path helpers that split a file path into directory and file name and test whether it is a
 * directory.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IPathWrapper
{
    public string GetDirectoryPath(string filePath);

    public bool IsDirPath(string filePath);

    public string GetFileName(string filePath);
}
