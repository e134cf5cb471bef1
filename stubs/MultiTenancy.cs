// Stand-in for ABP's Volo.Abp.MultiTenancy package, which is not served here: only the members this
// project calls. ABP's tenant filters are not rebuilt.
using System;

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }
}
