/*
 * Stores a tenant-scoped client with a required name and an optional phone number field and
 * remark. The base class adds audit fields and soft deletion, and IMultiTenant lets ABP filter
 * rows by TenantId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.HighFormwork.Clients
{
    public class HighFormworkClient : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        [MaxLength(128), Required]
        public string Name { get; set; }
        [MaxLength(2048)]
        public string? PhoneNumbers { get; set; }
        [MaxLength(1024)]
        public string? Remark { get; set; }

        /// <summary>
        /// This constructor is protected so the ORM can materialize rows. The public constructor
        /// requires the id and sets every field.
        /// </summary>
        protected HighFormworkClient() { }
        public HighFormworkClient(Guid id, Guid? tenantId, string name, string phoneNumbers, string? remark) : base(id)
        {
            TenantId = tenantId;
            Name = name;
            PhoneNumbers = phoneNumbers;
            Remark = remark;
        }
    }
}
