using System.Diagnostics;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core.SingleInstance;
using Quanero.Shareable.Core.Wrappers;

namespace Backend.Tests.Shareable;

public class SingleInstanceTests
{
    private sealed class TempFolders(string root) : IApplicationPathHelper
    {
        public string GetFolder(ApplicationFolder applicationFolder) => root;
        public string GetRelativePath(ApplicationFolder applicationFolder) => root;
    }

    [Fact]
    public void Lock_of_a_live_process_refuses_and_a_stale_lock_is_taken_over()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var options = new SingleInstanceOptions { ServiceName = "akka://ConnectService", Scope = InstanceScope.SessionLocal };
        // The expected file name is the service name without ':' and '/', followed by
        // _SingleInstance.lock.
        var lockFile = Path.Combine(root, "akkaConnectService_SingleInstance.lock");
        var manager = new FileSingleInstanceManager(new FileSystem(), new TempFolders(root), new ProcessHelperMac(NullLoggerFactory.Instance));

        using var other = Process.Start("sleep", "30");
        // The lock file holds a process id; while a process with that id runs, Acquire refuses.
        File.WriteAllText(lockFile, other.Id.ToString());
        var refused = manager.Acquire(options);
        Assert.True(refused.IsOtherInstanceRunning);
        Assert.False(refused.IsLockAcquired);

        other.Kill();
        // Waiting for exit makes sure the id no longer belongs to a running process before the
        // second Acquire.
        other.WaitForExit();
        var taken = manager.Acquire(options);
        Assert.True(taken.IsLockAcquired);
        // Taking over a stale lock rewrites it with this process's id, and Release deletes the
        // file.
        Assert.Equal(Environment.ProcessId.ToString(), File.ReadAllText(lockFile));

        manager.Release();
        Assert.False(File.Exists(lockFile));
    }
}
