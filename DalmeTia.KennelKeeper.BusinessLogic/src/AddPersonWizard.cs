/*
 * A parent wizard that collects a person's details through a fixed run of child wizards, each
 * editing the same Person held by the base class. The parameterless constructor takes a new person
 * from the data store, and the other constructor edits the person it is given. The outline text
 * follows the person's display name and shows "Add a Person" until a name exists.
 */
using System;
using System.Collections.Generic;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class AddPersonWizard : EntityParentWizard<Person>
    {
        #region Constructors

        public AddPersonWizard() :
            this(DataStore.People.CreateEntity())
        {
        }


        public AddPersonWizard(Person person)
            : base(person)
        {
            this.Children.Add(new PersonNameWizard(this.Entity));
            this.Children.Add(new PersonAddressWizard(this.Entity));
            this.Children.Add(new PersonPhoneWizard(this.Entity));
            this.Children.Add(new PersonMiscWizard(this.Entity));
            // The owned dogs are copied into an array when the wizard is built, so this child
            // wizard does not see dogs added to OwnedDogs later. The bred-dog wizard below is set
            // up the same way.
            this.Children.Add(new OwnedDogChildListWizard(this.Entity, new List<Dog>(this.Entity.OwnedDogs.Values).ToArray(), new Dog[0]));
            this.Children.Add(new BredDogChildListWizard(this.Entity, new List<Dog>(this.Entity.BredDogs.Values).ToArray(), new Dog[0]));
        }
        #endregion

        public override IBindableField<string> BindableOutlineText
        {
            get
            {
                // A new calculated field is built on each get. It re-evaluates GetCurrentTitleText
                // and is given the DisplayName field alongside the calculation.
                return new CalculatedBindableField<string>(() => GetCurrentTitleText(), this.Entity.DisplayName);
            }
        }


        public Person Person
        {
            get { return this.Entity; }
        }

	    #region Helper Methods
        string GetCurrentTitleText()
        {
            // A null or empty display name gives the placeholder title. For example, a blank new
            // person shows "Add a Person".
            if (!String.IsNullOrEmpty(this.Entity.DisplayName.Value))
                return this.Entity.DisplayName.Value;
            else
                return "Add a Person";
        }
        #endregion
    }
}
