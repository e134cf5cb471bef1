/*
 * Database settings for this module: the connection string name, the table prefix, and the schema,
 * which is null by default.
 */
namespace Zalvotia.Ics.HighFormwork;

public static class HighFormworkDbProperties
{
    public const string ConnectionStringName = "HighFormwork";

    public static string DbTablePrefix { get; set; } = "Ics";

    public static string DbSchema { get; set; } = null;
}
