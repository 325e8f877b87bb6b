using System.Collections.Generic;

using DalmeTia.KennelKeeper.BusinessLogic;

// The "DalmeTia.KennelKeeper.Templates.SimpleTemplate" namespace is used to group all of the logic related to SimpleTemplate.  Namespaces followed with
// the name of the template, i.e. SimpleTemplate, can be shared between templates and do not conflict.  If it is neccessary to have your own logic, please use
// a namespace, such as "DalmeTia.KennelKeeper.Templates.MyTemplate." (replace MyTemplate with the name of your template.)
namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    /// <summary>
    /// FontWizard of the dog list.  See the IWizard and FontWizard type descriptions for more information.
    /// </summary>
    public sealed class DogListFontWizard : FontWizard
    {
        /// <summary>
        /// Construct a FontWizard of the dog list.
        /// </summary>
        public DogListFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity) {}

        /// <summary>
        /// The dog list wizard has a single step, which edits the shared settings entity passed to
        /// the constructor.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new DogListFontWizardStep(this.Entity);
        }

        /// <summary>
        /// Label shown for this wizard in the wizard outline.
        /// </summary>
        public override string OutlineText
        {
            get { return "Dog List"; }
        }
    }
}
