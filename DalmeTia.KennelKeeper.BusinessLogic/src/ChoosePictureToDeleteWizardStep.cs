/*
 * Picture picker for deletion: the general picture-choosing step with default picture filter
 * settings and no add link.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class ChoosePictureToDeleteWizardStep : ChoosePictureWizardStep
    {
        public ChoosePictureToDeleteWizardStep(string title, BindableField<Picture> selectedPicture, params Tip[] tips)
            :
            base(title, selectedPicture, new PictureFilterSettings(), tips)
        {            
        }

        /// <summary>
        /// Hidden because this step only picks an existing picture to delete.
        /// </summary>
        protected override bool HideAddLinkLabel
        {
            get
            {
                return true;
            }
        }
    }
}
