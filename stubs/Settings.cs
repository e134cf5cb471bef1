// Stand-in for ABP's Volo.Abp.Settings package, which is not served here: only the members this
// project calls.
namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
