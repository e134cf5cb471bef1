using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.HighFormwork.EntityFrameworkCore;

/// <summary>
/// Maps the module to SQLite on the connection string named HighFormworkDbProperties.ConnectionStringName;
/// the repositories are registered by ABP's conventions (ITransientDependency).
/// </summary>
[DependsOn(typeof(HighFormworkDomainModule))]
public class HighFormworkEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString(HighFormworkDbProperties.ConnectionStringName);
        context.Services.AddDbContext<HighFormworkDbContext>(options => options.UseSqlite(connectionString));
        context.Services.AddMemoryCache();
    }
}
