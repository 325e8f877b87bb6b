/*
 * Shows and sets one parent, dam or sire, of a dog. The first step depends on whether that parent
 * relationship already holds a dog. The next wizard is a sire or dam selector. On completion, any
 * dog chosen or added is related as that parent, and the first step is rebuilt so it reflects the
 * change.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class DogParentWizard : EntityLeafWizard<Dog>
    {
        private ParentType _parentType;
        private bool _allowEdit;

        public DogParentWizard(Dog dog, ParentType parentType, bool allowEdit)
            :
            base(dog)
        {
            _parentType = parentType;
            _allowEdit = allowEdit;
        }

        public override IWizardStep GetFirstStep()
        {
            // Example: for ParentType.Sire with Sire.Child null, this stays false and the not-set
            // step is returned.
            bool hasValidParent = false;

            switch (_parentType)
            {
                case ParentType.Dam:
                    if (this.Entity.Dam.Child != null)
                    {
                        hasValidParent = true;
                    }
                    break;

                case ParentType.Sire:
                    if (this.Entity.Sire.Child != null)
                    {
                        hasValidParent = true;
                    }
                    break;

                default:
                    // Only Dam and Sire are handled; any other value throws here and in
                    // OutlineText.
                    throw new InvalidOperationException("Unexpected parent type.");
            }

            if (hasValidParent)
            {
                // The edit flag only reaches the step shown when a parent is already set.
                return new DogCurrentParentWizardStep(Entity, _parentType, _allowEdit);
            }

            return new DogParentNotSetWizardStep(Entity, _parentType);
        }

        public override string OutlineText
        {
            get
            {
                switch (_parentType)
                {
                    case ParentType.Dam:
                        return "Dam";
                    case ParentType.Sire:
                        return "Sire";
                    default:
                        throw new InvalidOperationException("Unexpected parent type.");
                }
            }
        }

        public override Wizard GetNewWizard()
        {
            // Any parent type other than Sire opens the dam selector.
            if (_parentType == ParentType.Sire)
            {
                return new SelectSireWizard(Entity, new Dog[] { });
            }
            
            return new SelectDamWizard(Entity, new Dog[] { });
        }

        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            // Each block uses a type test, so only the matching kind of sub-wizard has an effect;
            // a selector that ends with no dog chosen changes nothing.
            SelectSireWizard selectSireWizard = newWizard as SelectSireWizard;
            if (selectSireWizard != null && selectSireWizard.SelectedDog != null)
            {
                this.Entity.Sire.Relate(selectSireWizard.SelectedDog.Offspring);
            }

            SelectDamWizard selectDamWizard = newWizard as SelectDamWizard;
            if (selectDamWizard != null && selectDamWizard.SelectedDog != null)
            {
                this.Entity.Dam.Relate(selectDamWizard.SelectedDog.Offspring);
            }

            AddRelatedDogWizard addRelatedDogWizard = newWizard as AddRelatedDogWizard;
            if (addRelatedDogWizard != null)
            {
                // An added dog has no parent role of its own, so this wizard's parent type decides
                // whether it becomes the sire or the dam.
                if (_parentType == ParentType.Sire)
                {
                    this.Entity.Sire.Relate(addRelatedDogWizard.Dog.Offspring);
                }
                else
                {
                    this.Entity.Dam.Relate(addRelatedDogWizard.Dog.Offspring);
                }
            }

            // Returning to the first step reruns the parent check against the updated
            // relationship.
            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
