/*
 * A picture-selection wizard for a Journal entry. Its choosing step filters pictures using the
 * journal and any extra pictures passed at construction, and shows one large-icon list tip. A
 * replacement request yields an AddRelatedPictureWizard.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class SelectJournalPictureWizard : SelectRelatedPictureWizard<Journal>
    {
        private Picture[] _otherExclusions;

        /// <summary>
        /// When no extra arguments are given, params supplies an empty exclusions array.
        /// </summary>
        public SelectJournalPictureWizard(Journal parent, params Picture[] otherExclusions)
            : base(parent)
        {
            _otherExclusions = otherExclusions;
        }

        public override string OutlineText
        {
            get { return "Add a picture"; }
        }

        protected override ChooseChildPictureWizardStep<Journal> CreateChooseChildPictureWizardStep()
        {
            return new ChooseChildPictureWizardStep<Journal>(
                "Choose a picture for this news entry",
                new JournalPictureFilterSettings(Entity, _otherExclusions),
                new Tip[] {
                    ChooseFromListWizardStep.CreateChooseItemFromListTip(
                        "picture",
                        false,
                        false,
                        View.LargeIcon)
                });
        }

        public override Wizard GetReplacementWizard()
        {
            return new AddRelatedPictureWizard();
        }
    }
}
