/*
 * Edits a dog's basic details: prefix, registered name, suffix, gender, dates, description and
 * website visibility. Prefix and suffix choices come from the values used by all dogs in
 * DataStore.Dogs. The registered name and gender fields show error text when blank or invalid.
 * IsValid applies the same rules and recalculates from DataStore.Dogs: a non-empty name that no
 * other dog uses, and a gender that is set. Gender can be edited only when that was allowed at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class DogBasicInformationWizardStep : EntityWizardStep<Dog>
    {
        /// <summary>
        /// Fixed once in the constructor. The gender combo box receives it as a constant field, so
        /// later changes to Gender do not unlock it.
        /// </summary>
        private bool _genderEnabled;
        private CalculatedBindableField<bool> _isValid;

        public DogBasicInformationWizardStep(Dog dog, bool isNewDog)
            : base(dog)
        {
            // An existing dog can always change gender. A new dog is locked only when its Gender
            // already has a value; for example, a new dog that already has a gender set gets a
            // disabled gender box.
            _genderEnabled = !isNewDog || Entity.Gender.Value == null;
        }

        /// <summary>
        /// Built on first access and cached, so every caller shares one calculated field.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new CalculatedBindableField<bool>(
                        delegate
                        {
                            // IsNullOrEmpty lets a name made only of spaces through here. The
                            // error text below checks the name with StringUtility.StringIsBlank
                            // instead.
                            if (string.IsNullOrEmpty(Entity.RegisteredName.Value) ||
                                Entity.Gender.Value == null)
                            {
                                return false;
                            }

                            // The dog being edited is skipped by reference. Names are compared
                            // with ==, so the match is exact and case-sensitive: "Rex" and "rex"
                            // count as different names.
                            foreach (Dog dog in
                                DataStore.Dogs.Entities.Values)
                            {
                                if (dog != Entity)
                                {
                                    if (dog.RegisteredName.Value == Entity.RegisteredName.Value)
                                    {
                                        return false;
                                    }
                                }
                            }

                            return true;
                        },
                        DataStore.Dogs);
                }

                return _isValid;
            }
        }

        public override string Title
        {
            get
            {
                // InvariantCulture keeps the formatting independent of the user's locale. The
                // display name comes from the entity.
                return string.Format(CultureInfo.InvariantCulture, "Enter basic information for {0}", Entity.GetDisplayName());
            }
        }

        public override WizardBody GetWizardBody()
        {
            DogBasicInformationWizardBody body = new DogBasicInformationWizardBody();

            // The drop-down list is drawn from the Prefix value of every dog in the store, and the
            // selection writes to this dog's Prefix.
            body.PrefixLabeledBindableComboBox.Bind(
                new LabeledBindableComboBoxSettings(
                    new BindableComboBoxSettings(
                        new BindableDictionaryComboBoxList<Guid, Dog>(
                            DataStore.Dogs.Entities,
                            true,
                            keyValuePair => new BindableComboBoxItem(keyValuePair.Value.Prefix.Value)),
                        Entity.Prefix)));
            body.RegisteredNameLabeledBindableTextBox.Bind(
                new LabeledBindableTextBoxSettings(
                    new BindableTextBoxSettings(
                        Entity.RegisteredName),
                    new BindableErrorProviderSettings(
                        new CalculatedBindableField<string>(
                            delegate
                            {
                                if(StringUtility.StringIsBlank(Entity.RegisteredName.Value))
                                {
                                    return "Registered name cannot be blank.";
                                }

                                foreach(Dog dog in 
                                    DataStore.Dogs.Entities.Values)
                                {
                                    if (dog != Entity)
                                    {
                                        if (dog.RegisteredName.Value == 
                                            Entity.RegisteredName.Value)
                                        {
                                            return "There is already a dog with this registered name.";
                                        }
                                    }
                                }
                                return string.Empty;
                            },
                            DataStore.Dogs))));
            body.SuffixLabeledBindableComboBox.Bind(
                new LabeledBindableComboBoxSettings(
                    new BindableComboBoxSettings(
                        new BindableDictionaryComboBoxList<Guid, Dog>(
                            DataStore.Dogs.Entities,
                            true,
                            keyValuePair => new BindableComboBoxItem(keyValuePair.Value.Suffix.Value)),
                        Entity.Suffix)));
            
            // Held in a variable so that Enabled can be set on the inner combo box settings before
            // binding.
            LabeledBindableComboBoxSettings genderLabeledBindableComboBoxSettings =
                new LabeledBindableComboBoxSettings(
                        new BindableComboBoxSettings(
                            new EnumComboBoxList<Dog.DogGender>(true),
                            Entity.Gender),
                        new BindableErrorProviderSettings(new CalculatedBindableField<string>(
                            delegate
                            {
                                if(Entity.Gender.Value == null)
                                {
                                    return "Gender cannot be blank.";
                                }
                                return string.Empty;
                            },
                            Entity.Gender)));
            genderLabeledBindableComboBoxSettings.BindableComboBoxSettings.Enabled = new BindableField<bool>(_genderEnabled);
            body.GenderLabeledBindableComboBox.Bind(
                genderLabeledBindableComboBoxSettings);

            body.DateOfBirthLabeledBindableDatePicker.Bind(
                new LabeledBindableDatePickerSettings(Entity.DateOfBirth));

            body.DateOfDeathLabeledBindableDatePicker.Bind(
                new LabeledBindableDatePickerSettings(Entity.DateOfDeath));

            body.DescriptionLabeledBindableTextBox.Bind(
                new LabeledBindableTextBoxSettings(Entity.Description));

            body.ShowDogOnWebsiteBindableCheckBox.Bind(
                new BindableCheckBoxSettings(Entity.ShowOnWebsite));

            return body;
        }

        /// <summary>
        /// A new list is built on every get.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>
                       {
                           new Tip("Why is the next button disabled?",
                                   "The next button is disabled when there is something invalid on the current step. Invalid fields will be indicated with a red exclamation mark icon. Hovering the mouse point over one of these marks will pop up a tooltip explaining the problem."),
                           new Tip("What are the prefix and suffix fields?",
                               "The prefix field is prepended to the dog's registered name. It is typically used to indicate championships (e.g. Can. Ch.). A new prefix can be created by simply typing it into the field. Additionally, a previously created prefix can be selected from the drop down list. Suffix is similar, except that it is appended to the dog's registered name (e.g. CDX)."),
                       };
            }
        }
    }
}
