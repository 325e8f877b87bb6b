/*
 * Common base for the font wizards that fixes the edited entity type to
 * CategorizedTemplateWebSiteSettings and passes the settings object up.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public abstract class FontWizard : EntityLeafWizard<CategorizedTemplateWebSiteSettings>
    {
        public FontWizard(CategorizedTemplateWebSiteSettings entity) : base (entity) { }
    }
}
