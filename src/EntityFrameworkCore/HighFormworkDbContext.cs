/*
 * Defines the EF Core context holding the client, node and reading sets. Each entity maps to a
 * table named from a shared prefix plus a fixed suffix, in the schema from
 * HighFormworkDbProperties. Repositories reach these tables through Set<T> on this context.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.HighFormwork.Clients;
using Zalvotia.Ics.HighFormwork.Records;

namespace Zalvotia.Ics.HighFormwork.EntityFrameworkCore;

public class HighFormworkDbContext : DbContext
{
    public DbSet<HighFormworkClient> Clients { get; set; }
    public DbSet<HighFormworkClientNode> ClientNodes { get; set; }
    public DbSet<HighFormworkRecord> Records { get; set; }

    public HighFormworkDbContext(DbContextOptions<HighFormworkDbContext> options) : base(options) { }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Base configuration runs first so the table mappings below are applied on top of it.
        base.OnModelCreating(builder);
        builder.Entity<HighFormworkClient>().ToTable(HighFormworkDbProperties.DbTablePrefix + "Clients", HighFormworkDbProperties.DbSchema);
        builder.Entity<HighFormworkClientNode>().ToTable(HighFormworkDbProperties.DbTablePrefix + "ClientNodes", HighFormworkDbProperties.DbSchema);
        builder.Entity<HighFormworkRecord>().ToTable(HighFormworkDbProperties.DbTablePrefix + "Records", HighFormworkDbProperties.DbSchema);
    }
}
