/*
 * Wraps a single phone-details step for one person as a leaf wizard, listed in the outline as
 * "Phone"; the step receives the same Person that was passed to the constructor.
 */
using System.Windows.Forms;

using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class PersonPhoneWizard : EntityLeafWizard< Person >
    {
        public PersonPhoneWizard( Person person )
            : base( person )
        {
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new PersonPhoneWizardStep( Entity );
        }
        
        public override string OutlineText
        {
            get
            {
                return "Phone";
            }
        }
    }
}
