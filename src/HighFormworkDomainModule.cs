/*
 * ABP module for the domain layer; DependsOn makes ABP load the DDD and shared modules first.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.HighFormwork;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(HighFormworkDomainSharedModule)
)]
public class HighFormworkDomainModule : AbpModule
{

}
