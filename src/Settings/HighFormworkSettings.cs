/*
 * Holds setting name constants; only GroupName is defined.
 */
namespace Zalvotia.Ics.HighFormwork.Settings
{
    public static class HighFormworkSettings
    {
        public const string GroupName = "HighFormwork";
    }
}
