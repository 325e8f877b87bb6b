/*
 * The category list used by CategoriesWizard. Its edit and delete links are shown, and both are
 * enabled only while exactly one row is selected. That state comes from one calculated field that
 * watches the list's SelectedItems. The add link hands control straight to the owning wizard
 * through OnGoToNewWizard.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The dog category list of CategoriesWizard, with add, edit and delete links; each link opens
    /// a new wizard chosen from ClickType.
    /// </summary>
    public sealed class CategoriesWizardStep : ChooseDogCategoryWizardStep
    {
        /// <summary>
        /// Built on first use by OneCategorySelected, and shared by the edit and delete links.
        /// </summary>
        private CalculatedBindableField<bool> _oneCategorySelected;

        /// <summary>
        /// A new field holding null is passed, so the step starts with no category chosen. The step
        /// owns this selection, unlike the choose steps that are handed a shared field.
        /// </summary>
        public CategoriesWizardStep()
            : base("Dog categories", new BindableField<DogCategory>(null),
                ChooseFromListWizardStep.CreateChooseItemFromListTip("dog category", false, true))
        {
        }

        /// <summary>
        /// This is null while no category has been chosen.
        /// </summary>
        public DogCategory SelectedCategory
        {
            get { return SelectedDogCategory.Value; }
        }

        /// <summary>
        /// Returning false shows the edit link; the delete override below does the same for its
        /// link.
        /// </summary>
        protected override bool HideEditLinkLabel
        {
            get { return false; }
        }

        protected override bool HideDeleteLinkLabel
        {
            get { return false; }
        }

        protected override IBindableField<string> EditLinkLabelTextBindableField
        {
            get { return new BindableField<string>("Edit selected category"); }
        }

        protected override IBindableField<string> DeleteLinkLabelTextBindableField
        {
            get { return new BindableField<string>("Delete selected category"); }
        }

        /// <summary>
        /// The property names keep the spelling "Lable" of the base class. Both links return the
        /// same field, so they always enable and disable together.
        /// </summary>
        protected override IBindableField<bool> EditLinkLableEnabled
        {
            get { return OneCategorySelected; }
        }

        protected override IBindableField<bool> DeleteLinkLableEnabled
        {
            get { return OneCategorySelected; }
        }

        private CalculatedBindableField<bool> OneCategorySelected
        {
            get
            {
                if (_oneCategorySelected == null)
                {
                    // Reading BindableListViewSettings here creates the list settings if they do
                    // not exist yet. SelectedItems is given as the field to watch, so the value is
                    // worked out again when the selection changes: 0 or 2 rows selected gives
                    // false, 1 row gives true.
                    _oneCategorySelected = new CalculatedBindableField<bool>(
                        delegate() { return BindableListViewSettings.SelectedItems.Count == 1; },
                        BindableListViewSettings.SelectedItems);
                }
                return _oneCategorySelected;
            }
        }

        /// <summary>
        /// CategoriesWizard builds the add wizard in GetNewWizard, as it does for edit and delete.
        /// </summary>
        protected override void AddClicked()
        {
            OnGoToNewWizard();
        }
    }
}
