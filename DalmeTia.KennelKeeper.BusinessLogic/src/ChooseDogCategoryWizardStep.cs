/*
 * Lists dog categories and writes the chosen one into a selection field supplied by the caller.
 * The list settings are built on first read from that field and from a CategoryFilterSettings
 * created with the step. GetListFilterBody binds the name and description boxes to the same filter
 * object, so the list and the boxes share it. Dispose releases the list settings only if they were
 * built.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Step for choosing one dog category; the choice is written to the shared selected field.
    /// </summary>
    public class ChooseDogCategoryWizardStep : ChooseFromListWizardStep, IDisposable
    {
        /// <summary>
        /// Owned by the caller and shared with it; this step never disposes it.
        /// </summary>
        private BindableField<DogCategory> _selectedDogCategory;
        private string _title;
        /// <summary>
        /// Created in the constructor, so it exists before the list settings or the filter body
        /// first use it.
        /// </summary>
        private CategoryFilterSettings _filterSettings;
        private bool _disposed;
        private BindableField<string> _addLinkLabelTextBindableField;
        /// <summary>
        /// Stays null until BindableListViewSettings is first read; Dispose checks for that.
        /// </summary>
        private DogCategoryListViewSettings _dogCategoryListViewSettings;

        public ChooseDogCategoryWizardStep(string title, BindableField<DogCategory> selectedDogCategory, params Tip[] tips)
            : base(tips)
        {
            _title = title;
            _selectedDogCategory = selectedDogCategory;
            _filterSettings = new CategoryFilterSettings();
        }

        protected override BindableListViewSettings BindableListViewSettings
        {
            get
            {
                if (_dogCategoryListViewSettings == null)
                {
                    // Built once, so every read returns the same list settings, which are tied to
                    // the same selection field and filter.
                    _dogCategoryListViewSettings = new DogCategoryListViewSettings(_selectedDogCategory, _filterSettings);
                }
                return _dogCategoryListViewSettings;
            }
        }

        protected override IBindableField<string> AddLinkLabelTextBindableField
        {
            get
            {
                if (_addLinkLabelTextBindableField == null)
                {
                    // Cached, so repeated reads return one field instead of a new one each time.
                    _addLinkLabelTextBindableField = new BindableField<string>("Add a new category");
                }
                return _addLinkLabelTextBindableField;
            }
        }

        public override string Title
        {
            get { return _title; }
        }

        protected override ListFilterBody GetListFilterBody()
        {
            // Each call builds a new body, but every body is bound to the single _filterSettings.
            DogCategoryListFilterBody body = new DogCategoryListFilterBody();
            body.NameLabeledBindableTextBox.Bind(_filterSettings.NameLabeledBindableTextBoxSettings);
            body.DescriptionLabeledBindableTextBox.Bind(_filterSettings.DescriptionLabeledBindableTextBoxSettings);
            return body;
        }

        public BindableField<DogCategory> SelectedDogCategory
        {
            get { return _selectedDogCategory; }
        }

        protected override void Dispose(bool disposing)
        {
            // The _disposed flag means a second Dispose(true) does not dispose the list settings
            // again. Dispose(false) skips the managed clean-up entirely.
            if (disposing && !_disposed)
            {
                if (_dogCategoryListViewSettings != null)
                {
                    _dogCategoryListViewSettings.Dispose();
                }
                _disposed = true;
            }
            // The base is called on every path, including repeated and non-disposing calls.
            base.Dispose(disposing);
        }
    }
}
