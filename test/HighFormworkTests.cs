/*
 * Tests the module end to end in a real ABP host. Each test calls StartAsync, which builds
 * in-memory configuration pointing at a new SQLite file, starts the application and creates the
 * tables, so tests share no data. Checks cover the loaded module graph, the node queries and the
 * round trip of a reading through the database and the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain;
using Xunit;
using Zalvotia.Ics.HighFormwork.Clients;
using Zalvotia.Ics.HighFormwork.EntityFrameworkCore;
using Zalvotia.Ics.HighFormwork.Records;

namespace Zalvotia.Ics.HighFormwork.Tests;

public class HighFormworkTests
{
    /// <summary>
    /// Starts the module in ABP's host on a new SQLite file in the temp folder and creates its tables.
    /// </summary>
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync()
    {
        // A new GUID file name per call isolates each test's database.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:" + HighFormworkDbProperties.ConnectionStringName] = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"),
            ["Abp:Telemetry:IsEnabled"] = "false"
        }).Build();
        var application = await AbpApplicationFactory.CreateAsync<HighFormworkEntityFrameworkCoreModule>(
            options => options.Services.ReplaceConfiguration(configuration));
        await application.InitializeAsync();
        using var scope = application.ServiceProvider.CreateScope();
        // Tables must exist before any repository queries; the scope is disposed at return, while
        // the application lives on for the caller.
        scope.ServiceProvider.GetRequiredService<HighFormworkDbContext>().Database.EnsureCreated();
        return application;
    }

    [Fact]
    public async Task Module_starts_with_its_dependencies_and_shuts_down()
    {
        using var application = await StartAsync();
        // AbpDddDomainModule is not named by the started module, so finding it shows the DependsOn
        // chain was followed.
        Assert.Contains(application.Modules, m => m.Type == typeof(AbpDddDomainModule));
        Assert.Contains(application.Modules, m => m.Type == typeof(HighFormworkDomainSharedModule));
        await application.ShutdownAsync();
    }

    [Fact]
    public async Task Nodes_are_found_by_device_number_and_by_client()
    {
        using var application = await StartAsync();
        using var scope = application.ServiceProvider.CreateScope();
        var nodes = scope.ServiceProvider.GetRequiredService<IHighFormworkClientNodeRepository>();
        Guid clientA = Guid.NewGuid(), clientB = Guid.NewGuid();
        await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, clientA, "A1", "a1", null));
        await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, clientA, "A2", "a2", null));
        await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, clientB, "B1", "b1", null));

        Assert.Equal(clientB, (await nodes.GetAsync("B1")).ClientId);
        // FirstAsync raises InvalidOperationException when no device number matches.
        await Assert.ThrowsAsync<InvalidOperationException>(() => nodes.GetAsync("X9"));
        // The query has no ordering, so results are sorted before comparing.
        Assert.Equal(new[] { "A1", "A2" }, (await nodes.GetDeviceNoArray(clientA)).Order());
        Assert.Equal(new[] { "A1", "A2", "B1" }, (await nodes.GetDeviceNoArray(null)).Order());
        Assert.Equal(new[] { "A1", "A2" }, (await nodes.GetListAsync(clientA)).Select(n => n.DeviceNo).Order());
    }

    [Fact]
    public async Task New_reading_is_stored_open_and_cached_per_device()
    {
        using var application = await StartAsync();
        using (var scope = application.ServiceProvider.CreateScope())
        {
            var records = scope.ServiceProvider.GetRequiredService<IHighFormworkRecordRepository>();
            var record = new HighFormworkRecord(Guid.NewGuid(), null, Guid.NewGuid(), Guid.NewGuid(), "A1",
                DateTime.UtcNow, DateTime.UtcNow, 12.5, 1, 2, 3, 4, 0, 0, 0, 0, 1);
            // InsertAsync saves and returns the same instance, so the cached reading carries the
            // stored Id.
            await records.SetCacheAsync("A1", await records.InsertAsync(record));
        }

        // A new scope gives a new DbContext, so SingleAsync reads the row from the database; it
        // also fails unless exactly one reading exists.
        using var readScope = application.ServiceProvider.CreateScope();
        var stored = await readScope.ServiceProvider.GetRequiredService<HighFormworkDbContext>().Records.SingleAsync();
        // A fresh reading is expected to be open, with default closing time, closer id and closer
        // name.
        Assert.Equal((12.5, false, DateTime.MinValue, Guid.Empty, null), (stored.Weight, stored.IsClosed, stored.CloseTime, stored.CloserId, stored.CloserName));
        var repository = readScope.ServiceProvider.GetRequiredService<IHighFormworkRecordRepository>();
        // The memory cache outlives the first scope, so the entry cached there is still found
        // here.
        Assert.Equal(stored.Id, (await repository.GetCacheAsync("A1")).Id);
        Assert.Null(await repository.GetCacheAsync("B1"));
    }
}
