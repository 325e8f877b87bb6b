/*
 * A picture-selection wizard tied to the shared DataStore.WebSiteSettings rather than to an entity
 * passed in. Its choosing step lists pictures with a default filter and shows one list tip in
 * large-icon view. When a replacement is requested, the controller swaps this wizard for an
 * AddRelatedPictureWizard.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class SelectFrontPagePictureWizard : SelectRelatedPictureWizard<WebSiteSettings>
    {
        public SelectFrontPagePictureWizard()
            : base(DataStore.WebSiteSettings)
        {
        }

        public override string OutlineText
        {
            get { return "Add a picture"; }
        }

        protected override ChooseChildPictureWizardStep<WebSiteSettings> CreateChooseChildPictureWizardStep()
        {
            return new ChooseChildPictureWizardStep<WebSiteSettings>(
                "Choose picture for the front page",
                new PictureFilterSettings(),
                new Tip[] {
                    ChooseFromListWizardStep.CreateChooseItemFromListTip(
                        "picture", 
                        false, 
                        false, 
                        View.LargeIcon
                        ) });
        }

        public override Wizard GetReplacementWizard()
        {
            return new AddRelatedPictureWizard();
        }
    }
}
