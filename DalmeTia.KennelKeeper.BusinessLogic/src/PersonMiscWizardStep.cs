/*
 * Builds the page for a person's category and notes, binding a combo box to the person's Category
 * field and a text box to the person's Notes field. The category choices come from the people
 * already in the store, so the box offers categories that are already in use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class PersonMiscWizardStep : EntityWizardStep< Person >
    {
        public PersonMiscWizardStep( Person person )
            : base( person )
        {
        }

        public override string Title
        {
            get
            {
                return "Enter the person's miscellaneous information";
            }
        }
        
        public override WizardBody GetWizardBody()
        {
            PersonMiscWizardBody wizardBody = new PersonMiscWizardBody();
            
            // The list is drawn from every person in DataStore.People, each contributing an item
            // for that person's current Category value. An extra null entry lets the person be
            // left without a category, and the selection is bound to Entity.Category.
            wizardBody.CategoryLabeledBindableComboBox.Bind
                (
                    new LabeledBindableComboBoxSettings
                            (
                                new BindableComboBoxSettings
                                        (
                                            new BindableDictionaryComboBoxList< Guid, Person >
                                                    (
                                                        DataStore.People.Entities,
                                                        /* includeNullEntry */ true,
                                                        delegate( KeyValuePair< Guid, Person > keyValuePair )
                                                        {
                                                            // The item carries the other person's category value
                                                            // rather than the person, so the box lists
                                                            // categories, not people.
                                                            return new BindableComboBoxItem( keyValuePair.Value.Category.Value );
                                                        }
                                                    ),
                                            Entity.Category
                                        )
                            )
                );
            
            // Notes is bound as a plain text field, with no validation message supplied here.
            wizardBody.NotesLabeledBindableTextBox.Bind
                (
                    new LabeledBindableTextBoxSettings
                            (
                                Entity.Notes
                            )
                );
                
            return wizardBody;
        }
    }
}
