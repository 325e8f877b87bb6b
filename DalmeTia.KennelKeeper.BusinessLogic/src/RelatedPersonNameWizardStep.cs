/*
 * Builds the name page for a person: title, first and last names, display name, and a to-do
 * control. The display name stays filled from the first and last names until the user types a
 * display name of their own. The display name is validated as not blank and unique among all
 * people. Event handlers wired in the constructor keep the auto-fill in sync, and the same checks
 * drive both the text-box message and IsValid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class RelatedPersonNameWizardStep : EntityWizardStep< Person >
    {
        /// <summary>
        /// True while the display name is empty or equals the name derived from the current first
        /// and last names; only then do name edits overwrite it.
        /// </summary>
        private bool                    _computeDisplayName;
        private CalculatedBindableField<bool>   _isValid;

        public RelatedPersonNameWizardStep( Person person )
            : base( person )
        {
            // Runs after the base constructor has stored the person, since it reads Entity and
            // subscribes to the person's fields.
            AfterConstruction();
        }
        
        public override string Title
        {
            get
            {
                return "Enter the person's name information";
            }
        }
        
        public override WizardBody GetWizardBody()
        {
            RelatedPersonNameWizardBody nameWizardBody = new RelatedPersonNameWizardBody();
            
            // Title choices are the titles already used by people in the store, plus a null entry
            // for no title.
            nameWizardBody.TitleLabeledBindableComboBox.Bind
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
                                                            return new BindableComboBoxItem( keyValuePair.Value.Title.Value );
                                                        }
                                                    ),
                                            Entity.Title
                                        )
                            )
                );
            
            nameWizardBody.FirstNameLabeledBindableTextBox.Bind
                (
                    new LabeledBindableTextBoxSettings
                            (
                                Entity.FirstName
                            )
                );
            
            nameWizardBody.LastNameLabeledBindableTextBox.Bind
                (
                    new LabeledBindableTextBoxSettings
                            (
                                Entity.LastName
                            )
                );
            
            // The second argument yields the message shown with the box: an error text, or an
            // empty string when the display name is acceptable. It is recalculated whenever
            // DataStore.People signals a change.
            nameWizardBody.DisplayNameLabeledBindableTextBox.Bind
                (
                    new LabeledBindableTextBoxSettings
                            (
                                Entity.DisplayName,
                                new CalculatedBindableField< string >
                                        (
                                            delegate()
                                            {
                                                if ( StringUtility.StringIsBlank( Entity.DisplayName.Value ) )
                                                    return "Display name cannot be blank.";
                                                
                                                // Other people are found by reference inequality
                                                // with Entity, so the person being edited never
                                                // clashes with itself. The string comparison is
                                                // ordinal and case-sensitive, so "Ann Lee" and "ann
                                                // lee" do not clash.
                                                foreach ( Person displayedPerson in DataStore.People.Entities.Values )
                                                    if ( displayedPerson != Entity && displayedPerson.DisplayName.Value == Entity.DisplayName.Value )
                                                        return "There is already a person with this display name.";
                                                        
                                                return string.Empty;
                                            },
                                            DataStore.People
                                        )
                                )
                );
                
            // Binds the to-do control to this person; the tip below explains the To Do list.
            nameWizardBody.AddEntityToDoList.Bind( Entity );
            
            return nameWizardBody;
        }
        
        public override BindableField<bool> IsValid
        {
            get
            {
                // Applies the same two rules as the display-name message, so the step is valid
                // exactly when that message is empty.
                if ( _isValid == null )
                    _isValid = new CalculatedBindableField< bool >
                                   (
                                       delegate()
                                       {
                                           if ( StringUtility.StringIsBlank( Entity.DisplayName.Value ) )
                                               return false;
                                           
                                           foreach ( Person displayedPerson in DataStore.People.Entities.Values )
                                               if ( displayedPerson != Entity && displayedPerson.DisplayName.Value == Entity.DisplayName.Value )
                                                   return false;
                                           
                                           return true;
                                       },
                                       DataStore.People
                                   );
                    
                return _isValid;
            }
        }
        
        /// <summary>
        /// Builds a new list on each read, so callers can change it without affecting later reads.
        /// </summary>
        public override List< Tip > Tips
        {
            get
            {
                return new List< Tip >
                    (
                        new Tip[]
                            {
                                new Tip
                                        (
                                            "What is the To Do list?",
                                            "The To Do list contains any To Do items that are outstanding. " +
                                                "A To Do is created when a dog or " +
                                                "person is partially, but not fully populated. This typically " +
                                                "happens when created a related dog or person. Rather than fully " +
                                                "populating the related dog or person, only the very basic information " +
                                                "is populated, and any remaining information is populated later."
                                        )
                            }
                    );
            }
        }
        
        /// <summary>
        /// Example: first name "Ann", last name "Lee" and display name "Ann Lee" give true, so
        /// later name edits refresh the display name. A display name of "Annie" gives false and is
        /// left alone.
        /// </summary>
        private void AfterConstruction()
        {
            _computeDisplayName = String.IsNullOrEmpty( Entity.DisplayName.Value ) ||
                                      Entity.DisplayName.Value == ComputeDisplayName( Entity.FirstName.Value, Entity.LastName.Value );
            
            Entity.FirstName.ValueChanged += Name_ValueChanged;
            Entity.LastName.ValueChanged  += Name_ValueChanged;
            
            Entity.DisplayName.ValueChanged += DisplayName_ValueChanged;
        }
        
        /// <summary>
        /// Joins the two names with one space when both are present: ("Ann", "Lee") gives "Ann
        /// Lee", (null, "Lee") gives "Lee", and ("Ann", "") gives "Ann". When the first name is
        /// empty, the last name is returned as is, even if it is null or empty.
        /// </summary>
        private static string ComputeDisplayName( string firstName, string lastName )
        {
            if ( String.IsNullOrEmpty( firstName ) )
                return lastName;
            else if ( String.IsNullOrEmpty( lastName ) )
                return firstName;
                
            return firstName + ' ' + lastName;
        }
        
        /// <summary>
        /// Handles changes to both FirstName and LastName; while the flag is false, a user-chosen
        /// display name is kept. The assigned value equals the derived name, so the flag stays true
        /// if DisplayName_ValueChanged runs.
        /// </summary>
        private void Name_ValueChanged( object sender, EventArgs e )
        {
            if ( _computeDisplayName )
                Entity.DisplayName.Value = ComputeDisplayName( Entity.FirstName.Value, Entity.LastName.Value );
        }
        
        /// <summary>
        /// Re-evaluates on every display-name change, including changes made by Name_ValueChanged.
        /// Typing "Annie" turns auto-fill off, and clearing the box turns it back on.
        /// </summary>
        private void DisplayName_ValueChanged( object sender, EventArgs e )
        {
            _computeDisplayName = String.IsNullOrEmpty( Entity.DisplayName.Value ) ||
                                      Entity.DisplayName.Value == ComputeDisplayName( Entity.FirstName.Value, Entity.LastName.Value );
        }
    }
}
