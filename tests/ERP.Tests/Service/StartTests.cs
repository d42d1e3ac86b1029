/*
 * Starts the built ERP_Service.dll as a separate dotnet process. Its content root is a temporary
 * directory whose copied production settings point to a fresh database. The test checks that the
 * first start applies every migration and answers on both HTTP and HTTPS, that a second process
 * started alongside is turned away, and that a restart finds nothing to migrate. The constructor
 * prepares the content root, Run wraps one start-to-kill cycle, and Dispose drops the database and
 * deletes the directory.
 */
using System.Diagnostics;
using System.Text.Json.Nodes;
using ERP_Service.Helpers;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace ERP.Tests.Service;

/// <summary>
/// The service started as its own process, as scripts/start.sh starts it, with a content root
/// whose appsettings.Production.json names a fresh database.
/// </summary>
public class StartTests : IDisposable
{
    private readonly string _database = "erp_test_start_" + Guid.NewGuid().ToString("N")[..8];
    private readonly string _contentRoot = Directory.CreateTempSubdirectory("erp-start-").FullName;

    public StartTests()
    {
        // The shipped production settings are copied, and only the connection string and the
        // certificate path are rewritten.
        var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.Production.json")))!;
        settings["ConnectionStrings"]!["OfflineServiceDB"] = ServiceFactory.ConnectionString(_database);
        // The certificate path is made absolute into the test output directory, because the
        // content root holds nothing but the settings file.
        settings["Kestrel"]!["Endpoints"]!["Https"]!["Certificate"]!["Path"] =
            Path.Combine(AppContext.BaseDirectory, "Certificado", "localhost-cert.pfx");
        File.WriteAllText(Path.Combine(_contentRoot, "appsettings.Production.json"), settings.ToJsonString());
    }

    [Fact]
    public async Task Start_OnAnEmptyDatabase_MigratesAndAnswers_RefusesASecondInstance_AndARestartFindsNothingPending()
    {
        var first = await Run(async () =>
        {
            using var http = new HttpClient();
            Assert.Equal("true", await http.GetStringAsync("http://localhost:52425/Print/Status"));
            Assert.Equal("true", await http.GetStringAsync("https://localhost:52426/Print/Status"));

            // The second process is started while the first still holds the single-instance lock.
            // Its output is read to the end, and it is expected to exit on its own.
            using var second = Process.Start(StartInfo())!;
            var secondOutput = await second.StandardOutput.ReadToEndAsync();
            await second.WaitForExitAsync();
            Assert.Contains("Otra instancia ya está en ejecución", secondOutput);
        });
        Assert.Contains("ERP Service iniciando", first);

        await using (var db = Context())
        {
            // Every migration the assembly holds has been applied, and the new database has no
            // products.
            Assert.Equal(db.Database.GetMigrations(), await db.Database.GetAppliedMigrationsAsync());
            Assert.Equal(0, await db.Producto.CountAsync());
        }

        // A second run against the migrated database does nothing but wait for the service to
        // answer.
        var second = await Run(() => Task.CompletedTask);
        Assert.Contains("No pending migrations found.", second);
    }

    private AppDbContext Context() => new(new DbContextOptionsBuilder<AppDbContext>()
        .UseMySql(ServiceFactory.ConnectionString(_database), MySqlServer.Version).Options);

    private ProcessStartInfo StartInfo()
    {
        // Both streams are redirected so that Run can capture the service's log lines and the
        // second instance's message.
        var info = new ProcessStartInfo("dotnet") { WorkingDirectory = _contentRoot, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "ERP_Service.dll"), "--contentRoot", _contentRoot })
            info.ArgumentList.Add(arg);
        return info;
    }

    /// <summary>Starts the service, waits until it answers, runs the checks, stops it; gives its output.</summary>
    private async Task<string> Run(Func<Task> whileRunning)
    {
        var output = new System.Text.StringBuilder();
        using var process = Process.Start(StartInfo())!;
        // The data handlers run on other threads, so appends to the shared builder are locked.
        process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        try
        {
            using var http = new HttpClient();
            // The loop polls every 500 ms. Once i reaches 120 (about a minute) or the process has
            // exited, the filter no longer matches, the request exception escapes and the test
            // fails, while finally still stops the process.
            for (var i = 0; ; i++)
            {
                try
                {
                    if (await http.GetStringAsync("http://localhost:52425/Print/Status") == "true") break;
                }
                catch (HttpRequestException) when (i < 120 && !process.HasExited)
                {
                    await Task.Delay(500);
                }
            }
            await whileRunning();
        }
        finally
        {
            // Kill(true) stops the whole process tree.
            process.Kill(true);
            await process.WaitForExitAsync();
        }
        // Read under the lock, since the handlers may still be appending.
        lock (output) return output.ToString();
    }

    public void Dispose()
    {
        // The database is dropped first, then the temporary content root is deleted.
        using (var db = Context()) db.Database.EnsureDeleted();
        Directory.Delete(_contentRoot, true);
    }
}
