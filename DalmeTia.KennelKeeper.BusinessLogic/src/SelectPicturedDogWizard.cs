/*
 * Picks a dog shown in a picture. The choose step lists dogs through a PicturedDogFilterSettings
 * built from the picture and any extra exclusions. GetReplacementWizard offers creating a new dog
 * instead, with no preset gender and not shown on the website. The question string passed to the
 * base class is shown on the first step.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class SelectPicturedDogWizard : SelectRelatedDogWizard<Picture>
    {
        private Dog[] _otherExclusions;

        /// <summary>
        /// _otherExclusions is handed to the filter built below, beside the picture.
        /// </summary>
        public SelectPicturedDogWizard(Picture parent, params Dog[] otherExclusions)
            : base(parent, "Is the pictured dog already in Kennel Keeper?")
        {
            // The params array may be empty but is not copied, so later changes by the caller to
            // the array are seen by the filter.
            _otherExclusions = otherExclusions;
        }


        public override String OutlineText
        {
            get { return "Add a pictured dog"; }
        }


        #region Helper Methods

        static protected String ChooseStepTitle()
        {
            return "Choose dog pictured by this picture";
        }

        #endregion

        #region ParentWizard<Dog> Members

        /// <summary>
        /// Builds the choose step from the picture held by the base class, with a fixed title and a
        /// single list tip.
        /// </summary>
        override protected ChooseChildDogWizardStep<Picture> CreateChooseChildDogWizardStep()
        {
            return new ChooseChildDogWizardStep<Picture>(
                SelectPicturedDogWizard.ChooseStepTitle(),
                new PicturedDogFilterSettings(this.Entity, _otherExclusions), 
                new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("owned dog", true, true)});
        }


        public override Wizard GetReplacementWizard()
        {
            // A null gender leaves the new dog's gender unset, and false keeps the dog off the
            // website.
            return new AddRelatedDogWizard(null, "Add a pictured dog", false);
        }

        #endregion

    }


}
