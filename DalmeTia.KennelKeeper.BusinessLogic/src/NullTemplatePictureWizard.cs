using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The plain template has no page for a picture, so the add-picture steps leave the preview
    /// as it is.
    /// </summary>
    public class NullTemplatePictureWizard : IWizardHandler
    {
        private Picture _picture;

        public NullTemplatePictureWizard(Picture picture)
        {
            _picture = picture;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return null;
        }
    }

    /// <summary>
    /// Deleting a picture leaves the preview as it is: the plain template has no picture page.
    /// </summary>
    public class NullTemplateDeletePictureWizard : IWizardHandler
    {
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return null;
        }
    }
}
