/*
 * Lets the user pick one picture from a filtered list and holds the choice in a bindable field
 * that the caller can pass in and read back. The list settings and the add-link text are built
 * lazily on first access. The list settings are released when the step is disposed.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class ChoosePictureWizardStep : ChooseFromListWizardStep, IDisposable
    {
        /// <summary>
        /// Holds the chosen picture; callers read it through SelectedPicture.
        /// </summary>
        private BindableField<Picture> _selectedPicture;
        private string _title;
        private PictureFilterSettings _filterSettings;

        /// <summary>
        /// Uses default picture filter settings when the caller gives none.
        /// </summary>
        public ChoosePictureWizardStep(string title, params Tip[] tips)
            :
            this(title, new PictureFilterSettings(), tips) { }

        /// <summary>
        /// Starts with a new field holding null, so no picture is selected at first.
        /// </summary>
        public ChoosePictureWizardStep(string title, PictureFilterSettings filterSettings, params Tip[] tips)
            :
            this(title, new BindableField<Picture>(null), filterSettings, tips) { }

        public ChoosePictureWizardStep(string title, BindableField<Picture> selectedPicture, PictureFilterSettings filterSettings, params Tip[] tips)
            :
            base(tips)
        {
            _title = title;
            _selectedPicture = selectedPicture;
            _filterSettings = filterSettings;
        }

        private bool _disposed;
        private BindableField<string> _addLinkLabelTextBindableField;

        private SingleSelectBindableListViewSettings<Picture> _pictureListViewSettings;
        
        protected override BindableListViewSettings BindableListViewSettings
        {
            get
            {
                // Built on first read from the selection field and the filter settings, then
                // reused on every later read.
                if (_pictureListViewSettings == null)
                {
                    _pictureListViewSettings = new PictureListViewSettings(_selectedPicture, _filterSettings);
                }

                return _pictureListViewSettings;
            }
        }
        
        protected override IBindableField<string> AddLinkLabelTextBindableField
        {
            get
            {
                // Built once, so every read returns the same field instance.
                if (_addLinkLabelTextBindableField == null)
                {
                    _addLinkLabelTextBindableField = new BindableField<string>("Add a new picture");
                }
                return _addLinkLabelTextBindableField;
            }
        }

        public override string Title
        {
            get
            {
                return _title;
            }
        }

        protected override ListFilterBody GetListFilterBody()
        {
            // No filter body is supplied for this list.
            return null;
        }

        public BindableField<Picture> SelectedPicture
        {
            get
            {
                return _selectedPicture;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag makes a repeated Dispose call skip the settings; the null check covers
                // a step whose list settings were never requested.
                if (!_disposed)
                {
                    if (_pictureListViewSettings != null)
                    {
                        _pictureListViewSettings.Dispose();
                    }

                    _disposed = true;
                }
            }

            // base.Dispose runs whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
