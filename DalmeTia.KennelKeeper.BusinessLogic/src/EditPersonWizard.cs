/*
 * Edits a person through six child wizards added in a fixed order: name, address, phone, misc,
 * owned dogs and bred dogs.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class EditPersonWizard : EntityParentWizard<Person>
	{
		public EditPersonWizard(Person person) : base(person)
        {
			Children.Add(new PersonNameWizard(Entity));
			Children.Add(new PersonAddressWizard(Entity));
			Children.Add(new PersonPhoneWizard(Entity));
			Children.Add(new PersonMiscWizard(Entity));
			Children.Add(new OwnedDogChildListWizard(person, null));
			Children.Add(new BredDogChildListWizard(person, null));
		}

		public override IBindableField<string> BindableOutlineText 
		{
			get
			{
				// A new calculated field is returned on every get; it shows the display name when
				// non-empty and falls back to 'Edit a Person'.
				return new CalculatedBindableField<string>(delegate()
				{
					return Entity.DisplayName.Value != null && Entity.DisplayName.Value.Length > 0 ? Entity.DisplayName.Value : "Edit a Person";
				}, Entity.DisplayName);
			}
		}

		public Person Person
		{
			get
			{
				return Entity;
			}
		}
	}
}
