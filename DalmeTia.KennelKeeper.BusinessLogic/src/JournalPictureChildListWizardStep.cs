using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the pictures of a news entry; each is a JournalPicture link with its own copy of the
    /// picture.
    /// </summary>
    public sealed class JournalPictureChildListWizardStep : PictureChildListWizardStep<Journal, JournalPicture>
    {
        public JournalPictureChildListWizardStep(Journal entity, params JournalPicture[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            get { return "Enter pictures for this news entry"; }
        }

        protected override MultiRelationship<Journal, JournalPicture> Children
        {
            get { return Entity.JournalPictures; }
        }

        protected override IRelationship<JournalPicture, Journal> GetChildRelationshipType(JournalPicture child)
        {
            return child.Parent;
        }
    }
}
