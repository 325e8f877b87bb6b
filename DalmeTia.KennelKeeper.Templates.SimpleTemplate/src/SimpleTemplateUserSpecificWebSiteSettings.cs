/*
 * Copies the user's dog-page display options from the template configuration into the website
 * settings that AddDogWizardHandler's formatters check. It also resets all of them to false when
 * that handler disposes its bindings. AddDogWizardHandler calls Update before creating its
 * bindings and Dispose before disposing them.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public static class SimpleTemplateUserSpecificWebSiteSettings
    {
        public static void Update()
        {
            SimpleTemplateDataStore.WebSiteSettings.ShowDob.Value = SimpleTemplateDataStore.Configuration.ShowDogDob.Value;
            SimpleTemplateDataStore.WebSiteSettings.ShowDod.Value = SimpleTemplateDataStore.Configuration.ShowDogDob.Value;
            SimpleTemplateDataStore.WebSiteSettings.ShowOwners.Value = SimpleTemplateDataStore.Configuration.ShowDogOwners.Value;

            // Breeders are shown only when the option is on and DataStore.Dogs.Kennels has at most
            // one entry. For example, option on with 2 kennels gives false, option on with 1
            // kennel gives true, and option off always gives false.
            if (SimpleTemplateDataStore.Configuration.ShowDogBreeders.Value == false
                || (SimpleTemplateDataStore.Configuration.ShowDogBreeders.Value == true && DataStore.Dogs.Kennels.Count > 1)
                )
            {
                SimpleTemplateDataStore.WebSiteSettings.ShowBreeders.Value = false;
            }
            else
            {
                SimpleTemplateDataStore.WebSiteSettings.ShowBreeders.Value = true;
            }

            SimpleTemplateDataStore.WebSiteSettings.ShowOffspring.Value = SimpleTemplateDataStore.Configuration.ShowDogOffspring.Value;
            SimpleTemplateDataStore.WebSiteSettings.ShowParents.Value = SimpleTemplateDataStore.Configuration.ShowDogParents.Value;
        }

        /// <summary>
        /// Setting every flag to false means any formatter that runs after teardown skips its
        /// clearable-element updates.
        /// </summary>
        public static void Dispose()
        {
            SimpleTemplateDataStore.WebSiteSettings.ShowDob.Value = false;
            SimpleTemplateDataStore.WebSiteSettings.ShowDod.Value = false;
            SimpleTemplateDataStore.WebSiteSettings.ShowOwners.Value = false;
            SimpleTemplateDataStore.WebSiteSettings.ShowBreeders.Value = false;
            SimpleTemplateDataStore.WebSiteSettings.ShowOffspring.Value = false;
            SimpleTemplateDataStore.WebSiteSettings.ShowParents.Value = false;
        }
    }
}
