// Stand-in for ABP's Volo.Abp.Ddd.Domain package, which is not served here: only the members this
// project calls. ABP's auditing and soft-delete are not rebuilt.
using System.Threading.Tasks;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; } = default!;

        protected Entity() { }
        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>
    {
        protected FullAuditedEntity() { }
        protected FullAuditedEntity(TKey id) : base(id) { }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<TEntity> InsertAsync(TEntity entity);
    }
}
