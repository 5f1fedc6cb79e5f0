using System;
using System.IO;
using System.IO.Abstractions;
using Quanero.Sharable.Common.Interface;
using Serilog;

namespace Quanero.Sharable.Common.Helper.FileManager;

/// <summary>
/// Builds the file manager the older service hands to its file actors.
/// </summary>
public class FileManagerFactory : IFileManagerFactory
{
    private readonly ILogger logger;
    private readonly IFileSystem fileSystem;
    private readonly IPathHelper pathHelper;
    private readonly ISystemInfo systemInfo;
    private readonly IBuildInfo buildInfo;

    public FileManagerFactory(ILogger logger, IFileSystem fileSystem, IPathHelper pathHelper, ISystemInfo systemInfo, IBuildInfo buildInfo)
    {
        this.logger = logger;
        this.fileSystem = fileSystem;
        this.pathHelper = pathHelper;
        this.systemInfo = systemInfo;
        this.buildInfo = buildInfo;
    }

    /// <summary>
    /// Each call gives a new FileManager that shares this factory's logger, file system and path
    /// helper.
    /// </summary>
    public IFileManager Create() => new FileManager(logger, fileSystem, pathHelper);
}

/// <summary>
/// A hard delete removes the file; otherwise the file is moved into the temp folder, so it can be
/// got back until that folder is cleaned. Failures are logged and give false.
/// </summary>
public class FileManager : IFileManager
{
    private readonly ILogger logger;
    private readonly IFileSystem fileSystem;
    private readonly IPathHelper pathHelper;

    public FileManager(ILogger logger, IFileSystem fileSystem, IPathHelper pathHelper)
    {
        this.logger = logger;
        this.fileSystem = fileSystem;
        this.pathHelper = pathHelper;
    }

    public bool DeleteFile(string filePath, bool hardDelete = false)
    {
        try
        {
            // A missing file counts as already deleted, so a repeated delete still reports
            // success.
            if (!fileSystem.File.Exists(filePath))
            {
                return true;
            }
            if (hardDelete)
            {
                fileSystem.File.Delete(filePath);
            }
            else
            {
                // The temp folder may not exist yet, and creating it first keeps the move from
                // failing. If the folder already exists, this does nothing.
                fileSystem.Directory.CreateDirectory(pathHelper.TempPath);
                // Only the file name is kept, so files with the same name from different folders
                // get the same target.
                var target = fileSystem.Path.Combine(pathHelper.TempPath, fileSystem.Path.GetFileName(filePath));
                // Overwrite is on: a file of the same name already in temp is replaced.
                fileSystem.File.Move(filePath, target, true);
            }
            return true;
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Error while deleting file {FilePath}", filePath);
            return false;
        }
    }

    public bool CreateAssetsDirectory(string directoryPath)
    {
        try
        {
            // Also succeeds when the folder already exists.
            fileSystem.Directory.CreateDirectory(directoryPath);
            return true;
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Error while creating directory {DirectoryPath}", directoryPath);
            return false;
        }
    }

    public void DeleteFilesInCache(string appDataPath)
    {
        // Only files directly inside Cache are removed; subfolders and their files stay.
        var cachePath = fileSystem.Path.Combine(appDataPath, "Cache");
        if (!fileSystem.Directory.Exists(cachePath))
        {
            return;
        }
        foreach (var file in fileSystem.Directory.GetFiles(cachePath))
        {
            // Cache files are removed outright rather than moved to temp. A failure is logged
            // inside DeleteFile and the loop goes on.
            DeleteFile(file, true);
        }
    }
}
