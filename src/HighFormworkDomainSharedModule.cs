/*
 * Declares an ABP module with no services or configuration.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.HighFormwork;

public class HighFormworkDomainSharedModule : AbpModule
{

}
