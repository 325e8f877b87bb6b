/*
 * A single wizard step for editing a dog category. GetWizardBody builds a fresh body on every call
 * and binds its two text boxes directly to the category's Name and Description fields, so typing
 * edits the entity itself. The tips explain what categories are for and that categories are sorted
 * alphabetically by name.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class CategoryWizardStep : EntityWizardStep<DogCategory>
    {
        public CategoryWizardStep(DogCategory dogCategory) :
            base(dogCategory)
        {}


        #region IWizardStep Members

        public override String Title
        {
            get { return "Enter category's information"; }
        }


        public override WizardBody GetWizardBody()
        {
            CategoryWizardBody wizardBody = new CategoryWizardBody();

            wizardBody.NameLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(this.Entity.Name));
            wizardBody.DescriptionLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(this.Entity.Description));

            return wizardBody;
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on each get, so callers can change it without affecting
                // later calls.
                return new List<Tip>()
                {
                    new Tip("What are categories?", "Categories can be setup to classify dogs based on different properties. An example can be to categorize dogs based on time such as year, decades etc. Other examples can be to categorize based on breeds, origin, shows etc."),
                    new Tip("How are categories sorted?", "Categories are sorted alphabetically by name."),
                };
            }
        }

        #endregion
    }
}
