using System.Globalization;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the offspring of a dog, with links to add one or remove the selected ones.
    /// </summary>
    public sealed class OffspringChildListWizardStep : DogChildListWizardStep<Dog>
    {
        public OffspringChildListWizardStep(Dog entity, params Dog[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            get { return string.Format(CultureInfo.InvariantCulture, "Enter offspring of {0}", Entity.GetDisplayName()); }
        }

        protected override MultiRelationship<Dog, Dog> Children
        {
            get { return Entity.Offspring; }
        }

        /// <summary>
        /// As in OffspringChildListWizard: a male parent is linked through the child's sire, any
        /// other gender through the dam.
        /// </summary>
        protected override IRelationship<Dog, Dog> GetChildRelationshipType(Dog child)
        {
            if (Entity.Gender.Value == Dog.DogGender.Male)
            {
                return child.Sire;
            }
            return child.Dam;
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            return new BindableField<string>("Add offspring");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return new BindableField<string>("Click here to add a dog as offspring of this dog.");
        }
    }
}
