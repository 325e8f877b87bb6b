/*
 * Creates a new dog from the data store and presets its gender, which may be null, and whether it
 * is shown on the website. One child wizard then collects the name and gender, and the outline
 * text is exactly what the caller passed in.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class AddRelatedDogWizard : EntityParentWizard<Dog>
    {
        /// <summary>
        /// Returned as given by OutlineText. Nothing here reads it from the dog.
        /// </summary>
        private string _outlineText;

        public AddRelatedDogWizard(Nullable<Dog.DogGender> gender, string outlineText, bool showOnWebsite)
            : base(DataStore.Dogs.CreateEntity())
        {
            this.Entity.Gender.Value = gender;
            this.Entity.ShowOnWebsite.Value = showOnWebsite;
            _outlineText = outlineText;
            this.Children.Add(new RelatedDogNameAndGenderWizard(this.Entity));
        }

        public override string OutlineText
        {
            get { return _outlineText; }
        }


        public Dog Dog
        {
            get { return this.Entity; }
        }

    }
}
