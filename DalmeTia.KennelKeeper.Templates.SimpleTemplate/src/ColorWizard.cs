/*
 * Abstract leaf-wizard base fixing the entity type to SimpleTemplateWebSiteSettings; it adds no
 * members.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public abstract class ColorWizard : EntityLeafWizard<SimpleTemplateWebSiteSettings>
    {
        public ColorWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }
    }
}
