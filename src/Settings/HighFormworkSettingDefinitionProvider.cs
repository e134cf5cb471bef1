/*
 * Registers setting definitions with ABP; Define adds none, so this module declares no settings.
 */
using Volo.Abp.Settings;

namespace Zalvotia.Ics.HighFormwork.Settings;

public class HighFormworkSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
