using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Step shown when a dog's sire or dam is set: the parent's name, read-only, with links to
    /// change it (the owning wizard's selection wizard) or to deselect it.
    /// </summary>
    public sealed class DogCurrentParentWizardStep : EntityWizardStep<Dog>
    {
        private ParentType _parentType;
        private bool _allowEdit;

        public DogCurrentParentWizardStep(Dog dog, ParentType parentType, bool allowEdit)
            : base(dog)
        {
            _parentType = parentType;
            _allowEdit = allowEdit;
        }

        public override string Title
        {
            get
            {
                // Any ParentType other than Sire gets the dam wording, as in DogParentNotSetWizardStep.
                if (_parentType == ParentType.Sire)
                {
                    return String.Format(CultureInfo.InvariantCulture, "{0}'s sire", Entity.GetDisplayName());
                }
                return String.Format(CultureInfo.InvariantCulture, "{0}'s dam", Entity.GetDisplayName());
            }
        }

        public override WizardBody GetWizardBody()
        {
            DogCurrentParentWizardBody body = new DogCurrentParentWizardBody();

            body.ParentLabeledBindableTextBox.Text = _parentType == ParentType.Sire ? "Sire" : "Dam";
            body.ParentLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(GetParentRelationship().Child.GetDisplayNameCalculatedField()));

            BindableLinkLabelSettings changeLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<string>("Select a different dog"));
            changeLinkLabelSettings.Enabled = new BindableField<bool>(_allowEdit);
            changeLinkLabelSettings.Click += changeLinkLabelSettings_Click;
            body.ChangeDogBindableLinkLabel.Bind(changeLinkLabelSettings);

            BindableLinkLabelSettings deselectLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<string>("Deselect this dog"));
            deselectLinkLabelSettings.Enabled = new BindableField<bool>(_allowEdit);
            deselectLinkLabelSettings.Click += deselectLinkLabelSettings_Click;
            body.DeselectDogBindableLinkLabel.Bind(deselectLinkLabelSettings);

            return body;
        }

        private SingleRelationship<Dog, Dog> GetParentRelationship()
        {
            return _parentType == ParentType.Sire ? Entity.Sire : Entity.Dam;
        }

        /// <summary>
        /// The owning DogParentWizard opens the sire or dam selection wizard and relates its
        /// choice.
        /// </summary>
        private void changeLinkLabelSettings_Click(object sender, EventArgs e)
        {
            OnGoToNewWizard();
        }

        /// <summary>
        /// Unrelates the parent; the first step of DogParentWizard is then the not-set step.
        /// </summary>
        private void deselectLinkLabelSettings_Click(object sender, EventArgs e)
        {
            SingleRelationship<Dog, Dog> parent = GetParentRelationship();
            parent.Unrelate(parent.Child.Offspring);
            OnGoToFirstStep();
        }
    }
}
