using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Backend.Tests.Support;

/// <summary>Runs stubs/ServerStandIn on a free loopback port for the tests that talk to it.</summary>
public sealed class StandInServer : IDisposable
{
    private readonly Process _process;

    public StandInServer() : this(string.Empty)
    {
    }

    internal StandInServer(string extraArgs)
    {
        // FreePort only asks the OS for an unused loopback port; its listener is stopped so the
        // server can bind it.
        Port = FreePort();
        string dll = Path.Combine(AppContext.BaseDirectory, "ServerStandIn.dll");
        _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port} {extraArgs}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        })!;
        // Output is read and discarded so the child never blocks on a full pipe.
        _process.OutputDataReceived += (_, _) => { };
        _process.ErrorDataReceived += (_, _) => { };
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();

        using var http = new HttpClient();
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (true)
        {
            try
            {
                // Polls every 200 ms until "/" answers with success; connection errors are
                // swallowed only until the 30 second deadline, then they propagate.
                if (http.GetAsync(BaseUrl + "/").GetAwaiter().GetResult().IsSuccessStatusCode) break;
            }
            catch (HttpRequestException) when (DateTime.UtcNow < deadline)
            {
            }
            Thread.Sleep(200);
        }
    }

    public int Port { get; }

    public string BaseUrl => $"http://127.0.0.1:{Port}";

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // Kills the whole tree, since the dotnet host is the process that runs the server.
        if (!_process.HasExited) _process.Kill(entireProcessTree: true);
        _process.Dispose();
    }
}
