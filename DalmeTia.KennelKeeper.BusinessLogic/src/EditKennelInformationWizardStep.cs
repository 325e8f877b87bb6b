/*
 * Step for entering the kennel name. A lazily built Error field holds the message for an invalid
 * name, and IsValid is true exactly when Error is empty. The body binds the text box to both the
 * name and Error, so the message can appear beside the box. Both calculated fields are cached, so
 * every reader shares one instance.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Step where the kennel name is entered; it cannot be left blank.
    /// </summary>
    public sealed class EditKennelInformationWizardStep : EntityWizardStep<KennelInformation>
    {
        private CalculatedBindableField<bool> _isValid;
        private CalculatedBindableField<string> _error;

        public EditKennelInformationWizardStep(KennelInformation kennelInformation)
            : base(kennelInformation)
        {
        }

        public override string Title
        {
            get { return "Enter the kennel's information"; }
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                // Built once and cached. It depends only on Error, so it is worked out again
                // whenever Error changes.
                if (_isValid == null)
                {
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        return string.IsNullOrEmpty(Error.Value);
                    }, Error);
                }
                return _isValid;
            }
        }

        private CalculatedBindableField<string> Error
        {
            get
            {
                if (_error == null)
                {
                    _error = new CalculatedBindableField<string>(delegate()
                    {
                        // A name that StringUtility judges blank gives the message. Any other name
                        // gives an empty string, which IsValid reads as valid.
                        return StringUtility.StringIsBlank(Entity.KennelName.Value) ? "Kennel name cannot be blank." : string.Empty;
                    }, Entity.KennelName);
                }
                return _error;
            }
        }

        public override WizardBody GetWizardBody()
        {
            EditKennelInformationWizardBody wizardBody = new EditKennelInformationWizardBody();
            wizardBody.KennelNameLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.KennelName, Error));
            return wizardBody;
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on every read, so changing one caller's list leaves other
                // readers unaffected.
                return new List<Tip>
                {
                    new Tip("Where is the kennel name used?", "The kennel name is shown as the title of the pages of your website.")
                };
            }
        }
    }
}
