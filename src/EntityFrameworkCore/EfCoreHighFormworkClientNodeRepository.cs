/*
 * Answers node queries on the injected context's DbSet. It looks up one node by device number,
 * lists device numbers for one client or for all clients, and lists full nodes for one client.
 * Inserts come from the base repository, which saves at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.HighFormwork.Clients;

namespace Zalvotia.Ics.HighFormwork.EntityFrameworkCore;

public class EfCoreHighFormworkClientNodeRepository : EfCoreRepository<HighFormworkDbContext, HighFormworkClientNode, Guid>, IHighFormworkClientNodeRepository
{
    public EfCoreHighFormworkClientNodeRepository(HighFormworkDbContext dbContext) : base(dbContext) { }

    public Task<HighFormworkClientNode> GetAsync(string deviceNo)
    {
        // No ordering is applied, so with duplicate device numbers any match may come back; with
        // none, FirstAsync throws.
        return DbSet.FirstAsync(x => x.DeviceNo == deviceNo);
    }

    public Task<string[]> GetDeviceNoArray(Guid? clientId)
    {
        // When clientId is null the whole predicate is true and every row is returned; result
        // order is unspecified.
        return DbSet.Where(x => clientId == null || x.ClientId == clientId).Select(x => x.DeviceNo).ToArrayAsync();
    }

    public Task<List<HighFormworkClientNode>> GetListAsync(Guid clientId)
    {
        return DbSet.Where(x => x.ClientId == clientId).ToListAsync();
    }
}
