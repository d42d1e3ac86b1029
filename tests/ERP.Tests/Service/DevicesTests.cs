/*
 * Holds two groups of device tests. ScaleTests drive the registered IScaleReaderService over a
 * pseudo-terminal pair: a background task acts as the scale on one end and the reader listens on
 * the other. They also probe a path with no device behind it. UpdaterTests stand up a local HTTP
 * feed that always reports version 1.0.1 and call the updater's private check against the local
 * version file, restoring that file afterwards.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.UpdaterLogic.Singleton;
using ERP_Service.UpdaterLogic.Workers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

[Collection("Service")]
public class ScaleTests(ServiceFactory service)
{
    private IScaleReaderService Scale => service.Services.GetRequiredService<IScaleReaderService>();

    [Fact]
    public async Task ReadCurrentValue_ParsesTheReadingSentOnAPseudoTerminal()
    {
        var link = "/tmp/erp-scale-" + Guid.NewGuid().ToString("N")[..8];
        // The external tool creates two linked pseudo-terminals, exposed as symlinks ending in A
        // and B; bytes written to one come out of the other.
        using var socat = Process.Start("socat", $"-d -d pty,raw,echo=0,link={link}A pty,raw,echo=0,link={link}B")!;
        try
        {
            // Waits up to 100 x 50 ms, about 5 seconds, for both links to appear, stopping early
            // once both exist.
            for (var i = 0; i < 100 && !(File.Exists(link + "A") && File.Exists(link + "B")); i++) await Task.Delay(50);
            using var done = new CancellationTokenSource();
            // The reader opens its end after a write may have gone by, so the scale keeps sending.
            var scale = Task.Run(async () =>
            {
                await using var port = new FileStream(link + "A", FileMode.Open, FileAccess.Write);
                while (!done.IsCancellationRequested)
                {
                    await port.WriteAsync("000.335\r"u8.ToArray());
                    await port.FlushAsync();
                    await Task.Delay(100);
                }
            });
            // ReadCurrentValue blocks, so it runs on a pool thread while the writer loop keeps
            // sending.
            var weight = await Task.Run(() => Scale.ReadCurrentValue(link + "B"));
            done.Cancel();
            await scale;
            Assert.Equal(0.335m, weight);
        }
        finally
        {
            // Cleanup runs even when an assert fails, so neither the tool process nor the links
            // outlive the test.
            socat.Kill();
            File.Delete(link + "A");
            File.Delete(link + "B");
        }
    }

    [Fact]
    public void ReadWithPortFallback_DeadPort_GivesTheFailureResult()
    {
        // Nothing is listening on this path, so the fallback must report failure and name the path
        // in its error.
        var result = Scale.ReadWithPortFallback("/tmp/erp-no-scale", 500);
        Assert.False(result.Success);
        Assert.Contains("/tmp/erp-no-scale", result.Error);
    }
}

public class UpdaterTests
{
    [Fact]
    public async Task CheckForUpdates_FindsANewerVersionOnTheFeed_AndNoneWhenEqual()
    {
        // Binding port 0 lets the operating system pick a free port; the listener is stopped at
        // once and that port number is reused for the HTTP feed.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        using var feed = new HttpListener();
        feed.Prefixes.Add(url);
        feed.Start();
        _ = Task.Run(async () =>
        {
            while (feed.IsListening)
            {
                var context = await feed.GetContextAsync();
                await context.Response.OutputStream.WriteAsync("""{ "ERP Updater Service": "1.0.1" }"""u8.ToArray());
                context.Response.Close();
            }
        });
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["UpdateServer:VersionUrl"] = url + "version.json" }).Build();
        var updater = new UpdateBackgroundService(Serilog.Core.Logger.None, "ERP Updater Service", Path.GetTempPath(), TimeSpan.FromMinutes(16),
            new UpdateStatus(), new Microsoft.Extensions.DependencyInjection.ServiceCollection().AddHttpClient().BuildServiceProvider().GetRequiredService<IHttpClientFactory>(), config);
        // CheckForUpdatesAsync is private, so it is reached through reflection and its Task<bool>
        // result is awaited.
        var check = typeof(UpdateBackgroundService).GetMethod("CheckForUpdatesAsync", BindingFlags.NonPublic | BindingFlags.Instance)!;
        // The installed version is read from the machine-wide folder, as the service reads it.
        var local = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELTATIA", "version.json");
        // Any existing version file is saved and written back in finally; if none existed, the
        // test's file is deleted.
        var saved = File.Exists(local) ? File.ReadAllText(local) : null;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(local)!);
            File.WriteAllText(local, """{ "ERP Updater Service": "1.0.0" }""");
            // A local 1.0.0 against the feed's 1.0.1 reports an update; equal versions report
            // none.
            Assert.True(await (Task<bool>)check.Invoke(updater, null)!);
            File.WriteAllText(local, """{ "ERP Updater Service": "1.0.1" }""");
            Assert.False(await (Task<bool>)check.Invoke(updater, null)!);
        }
        finally
        {
            if (saved == null) File.Delete(local); else File.WriteAllText(local, saved);
        }
    }
}
