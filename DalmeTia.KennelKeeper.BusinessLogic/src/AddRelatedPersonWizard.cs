/*
 * Wizard for adding a person: it wraps a Person entity and runs one child name wizard against that
 * same entity, then exposes the result as Person.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class AddRelatedPersonWizard : EntityParentWizard<Person>
    {
        /// <summary>
        /// Starts from a new entity obtained from the people store instead of an existing person.
        /// </summary>
        public AddRelatedPersonWizard()
            :
            this(DataStore.People.CreateEntity())
        {
        }

        public AddRelatedPersonWizard(Person person)
            :
            base(person)
        {
            this.Children.Add(new RelatedPersonNameWizard(Entity));
        }

        public override string OutlineText
        {
            get
            {
                return "Add a person";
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
