/*
 * Record repository with two extra methods that store a record in a cache and fetch it back by
 * device number.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.HighFormwork.Records
{
    public interface IHighFormworkRecordRepository : IRepository<HighFormworkRecord, Guid>
    {
        Task SetCacheAsync(string deviceNo, HighFormworkRecord entity);
        Task<HighFormworkRecord> GetCacheAsync(string deviceNo);
    }
}
