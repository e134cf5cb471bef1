/*
 * Runs the high-formwork module in ABP's host against a freshly recreated database, then exercises
 * both repositories from one DI scope. Clients are saved straight through the DbContext, while
 * nodes and readings go through repositories resolved from the same scope, so they share that
 * scope's context. Each reading is inserted and then cached under its node's device number, and
 * the latest cached reading is read back. The cache is the singleton memory cache, separate from
 * the database.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Zalvotia.Ics.HighFormwork.Clients;
using Zalvotia.Ics.HighFormwork.EntityFrameworkCore;
using Zalvotia.Ics.HighFormwork.Records;

// Starts the module in ABP's host and runs its jobs on the SQLite file named in appsettings.json.
using var application = await AbpApplicationFactory.CreateAsync<HighFormworkEntityFrameworkCoreModule>(
    options => options.Configuration.BasePath = AppContext.BaseDirectory);
// Builds the internal service provider and initializes every module; ServiceProvider is used only
// after this call.
await application.InitializeAsync();
Console.WriteLine("Modules: " + string.Join(", ", application.Modules.Select(m => m.Type.Name)));

using (var scope = application.ServiceProvider.CreateScope())
{
    var services = scope.ServiceProvider;
    var dbContext = services.GetRequiredService<HighFormworkDbContext>();
    // Dropping and recreating the database makes every run start empty; otherwise device numbers
    // like D-002 would be inserted again and GetAsync would return any one of the duplicates.
    dbContext.Database.EnsureDeleted();
    dbContext.Database.EnsureCreated();

    var client = new HighFormworkClient(Guid.NewGuid(), null, "Site A", "555-0100", null);
    var otherClient = new HighFormworkClient(Guid.NewGuid(), null, "Site B", "555-0200", null);
    dbContext.Clients.AddRange(client, otherClient);
    await dbContext.SaveChangesAsync();

    var nodes = services.GetRequiredService<IHighFormworkClientNodeRepository>();
    var node = await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, client.Id, "D-001", "North edge", null));
    await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, client.Id, "D-002", "South edge", null));
    await nodes.InsertAsync(new HighFormworkClientNode(Guid.NewGuid(), null, otherClient.Id, "D-101", "Core", null));

    // Throws InvalidOperationException if no node has this device number.
    var found = await nodes.GetAsync("D-002");
    Console.WriteLine($"Node D-002: {found.Name}");
    Console.WriteLine("Site A devices: " + string.Join(", ", await nodes.GetDeviceNoArray(client.Id)));
    // A null client id disables the client filter, so all three device numbers print, in no
    // guaranteed order.
    Console.WriteLine("All devices: " + string.Join(", ", await nodes.GetDeviceNoArray(null)));
    Console.WriteLine("Site A nodes: " + string.Join(", ", (await nodes.GetListAsync(client.Id)).Select(n => $"{n.DeviceNo} {n.Name}")));

    var records = services.GetRequiredService<IHighFormworkRecordRepository>();
    // Both readings share one cache key, so the second SetCacheAsync replaces the first and the
    // cache ends holding the 2.5 reading.
    foreach (var weight in new[] { 1.5, 2.5 })
    {
        var record = await records.InsertAsync(new HighFormworkRecord(Guid.NewGuid(), null, client.Id, node.Id, node.DeviceNo,
            DateTime.UtcNow, DateTime.UtcNow, weight, 0.1, 0.2, 0.01, 0.02, 0, 0, 0, 0, 0));
        await records.SetCacheAsync(node.DeviceNo, record);
    }
    var latest = await records.GetCacheAsync(node.DeviceNo);
    Console.WriteLine($"Latest reading of {node.DeviceNo}: weight {latest.Weight}, closed {latest.IsClosed}");
    // D-101 never had a reading cached, so the lookup returns null and "none" prints.
    Console.WriteLine("Latest reading of D-101: " + (await records.GetCacheAsync("D-101") == null ? "none" : "cached"));
}

// Stops the modules; the using declaration then disposes the application.
await application.ShutdownAsync();
