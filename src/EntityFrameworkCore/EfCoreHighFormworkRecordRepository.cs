/*
 * Stores readings through EF Core and keeps, per device number, the last reading a caller handed
 * to SetCacheAsync in the injected memory cache. Inserting does not touch the cache, so callers
 * pair InsertAsync with SetCacheAsync.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.HighFormwork.Records;

namespace Zalvotia.Ics.HighFormwork.EntityFrameworkCore;

public class EfCoreHighFormworkRecordRepository : EfCoreRepository<HighFormworkDbContext, HighFormworkRecord, Guid>, IHighFormworkRecordRepository
{
    private readonly IMemoryCache _cache;

    public EfCoreHighFormworkRecordRepository(HighFormworkDbContext dbContext, IMemoryCache cache) : base(dbContext)
    {
        _cache = cache;
    }

    /// <summary>
    /// For device A1 the key is "HighFormworkRecord:A1"; the type prefix keeps these entries apart
    /// from others in the shared cache.
    /// </summary>
    private static string CacheKey(string deviceNo) => nameof(HighFormworkRecord) + ":" + deviceNo;

    public Task SetCacheAsync(string deviceNo, HighFormworkRecord entity)
    {
        // No expiry options are given; a later Set for the same device overwrites the entry.
        _cache.Set(CacheKey(deviceNo), entity);
        return Task.CompletedTask;
    }

    public Task<HighFormworkRecord> GetCacheAsync(string deviceNo)
    {
        // A missing key yields null; the null-forgiving operator only silences the compiler, so
        // callers still receive null.
        return Task.FromResult(_cache.Get<HighFormworkRecord>(CacheKey(deviceNo))!);
    }
}
