/*
 * Defines a tenant-scoped device node that belongs to a client through ClientId and is identified
 * by a device number. It also defines a repository contract that finds a node by device number,
 * lists a client's nodes, or returns device numbers as an array. The base class adds audit fields
 * and soft deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.HighFormwork.Clients
{
    public class HighFormworkClientNode : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        [MaxLength(64), Required]
        public Guid ClientId { get; set; }
        [MaxLength(64), Required]
        public string DeviceNo { get; set; }
        [MaxLength(128), Required]
        public string Name { get; set; }
        [MaxLength(1024)]
        public string? Remark { get; set; }
        protected HighFormworkClientNode() { }
        public HighFormworkClientNode(
            Guid id,
            Guid? tenantId,
            Guid clientId,
            string deviceNo,
            string name,
            string? remark) : base(id)
        {
            TenantId = tenantId;
            ClientId = clientId;
            DeviceNo = deviceNo;
            Name = name;
            Remark = remark;
        }
    }
    public interface IHighFormworkClientNodeRepository : IRepository<HighFormworkClientNode, Guid>
    {
        Task<HighFormworkClientNode> GetAsync(string deviceNo);
        Task<string[]> GetDeviceNoArray(Guid? clientId);
        Task<List<HighFormworkClientNode>> GetListAsync(Guid clientId);
    }
}
