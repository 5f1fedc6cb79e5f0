/*
 * Runs launchctl to bootstrap a per-user launch agent, boot an agent out of a given or current
 * user's session, or boot a system-wide launch daemon out. Each method first checks through the
 * file system abstraction that the plist exists, then builds one command string and runs it with
 * the process helper's strict exec. Any exception, including a missing plist, is logged with the
 * plist path and returned as a failed LaunchdOperationResult instead of being thrown, so callers
 * must inspect the result.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Core;

public class LaunchdServiceManager : ILaunchdServiceManager
{
    public LaunchdServiceManager(IFileSystem fileSystem, IProcessHelper processHelper, ISysUserInfo sysUserInfo, ILogger<LaunchdServiceManager> logger)
    {
        _fileSystem = fileSystem;
        _processHelper = processHelper;
        _sysUserInfo = sysUserInfo;
        _logger = logger;
    }

    /// <summary>
    /// Targets the current user's GUI domain: for uid "501" and plist
    /// "/Users/me/Library/LaunchAgents/a.plist" the command is "launchctl bootstrap gui/501
    /// /Users/me/Library/LaunchAgents/a.plist".
    /// </summary>
    public LaunchdOperationResult Load(LaunchAgentDescriptor service)
    {
        try
        {
            bool plistFileExists = _fileSystem.File.Exists(service.PlistPath);
            if (!plistFileExists)
            {
                // Turning the missing file into an exception routes it through the same
                // log-and-fail path as a launchctl failure.
                throw new InvalidDataException($"{service.PlistPath} file not found");
            }

            string currentUserId = _sysUserInfo.CurrentUserId;
            const string command = "launchctl";
            string arguments = $"bootstrap gui/{currentUserId} {service.PlistPath}";
            _processHelper.ExecCommandStrict(command + " " + arguments);
            return LaunchdOperationResult.Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception loading launch agent {PlistPath}", service.PlistPath);
            return LaunchdOperationResult.Fail(ex);
        }
    }

    /// <summary>
    /// A non-null userId boots the agent out of that user's GUI domain; null falls back to the
    /// current user.
    /// </summary>
    public LaunchdOperationResult UnloadForUser(LaunchAgentDescriptor service, string? userId = null)
    {
        try
        {
            bool plistFileExists = _fileSystem.File.Exists(service.PlistPath);
            if (!plistFileExists)
            {
                throw new InvalidDataException($"{service.PlistPath} file not found");
            }

            string uid = userId ?? _sysUserInfo.CurrentUserId;
            const string command = "launchctl";
            string arguments = $"bootout gui/{uid} {service.PlistPath}";
            _processHelper.ExecCommandStrict(command + " " + arguments);
            return LaunchdOperationResult.Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception unloading launch agent {PlistPath}", service.PlistPath);
            return LaunchdOperationResult.Fail(ex);
        }
    }

    /// <summary>
    /// Daemons live in the "system" domain, so no user id is involved.
    /// </summary>
    public LaunchdOperationResult Unload(LaunchDaemonDescriptor service)
    {
        try
        {
            bool plistFileExists = _fileSystem.File.Exists(service.PlistPath);
            if (!plistFileExists)
            {
                throw new InvalidDataException($"{service.PlistPath} file not found");
            }

            const string command = "launchctl";
            string arguments = $"bootout system {service.PlistPath}";
            _processHelper.ExecCommandStrict(command + " " + arguments);
            return LaunchdOperationResult.Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception unloading launch daemon {PlistPath}", service.PlistPath);
            return LaunchdOperationResult.Fail(ex);
        }
    }

    private const string LaunchctlCommand = "launchctl";
    private IFileSystem _fileSystem;
    private IProcessHelper _processHelper;
    private ISysUserInfo _sysUserInfo;
    private ILogger<LaunchdServiceManager> _logger;
}
