/*
 * Lets the user set a picture's height and width, with an optional lock on its aspect ratio. The
 * constructor requires both original and edited file data, loads them as images, and creates three
 * bindable fields seeded from the edited image's size. Changing one dimension while the lock is on
 * updates the other. The original image is then zoomed to the new bounds and saved as JPEG into
 * EditedFileData. GetWizardBody binds the three fields to the body's controls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;


namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class AdjustPictureDimensionsWizardStep<TEntityPicture,TEntity> : EntityWizardStep<TEntityPicture>
        where TEntityPicture : EntityPicture<TEntityPicture, TEntity>, new()
        where TEntity : Entity<TEntity>, new()
    {
        Image _originalImage;
        Image _editedImage;
        /// <summary>
        /// Height divided by width. For example, a picture 800 wide and 600 high gives 0.75.
        /// </summary>
        double _aspectRatio;
        BindableField<bool> _maintainAspectRatio;
        BindableField<int> _height;
        BindableField<int> _width;

        public AdjustPictureDimensionsWizardStep(TEntityPicture picture) :
            base(picture)
        {
			// Both checks run before AfterConstruction, which loads both byte arrays as images.
			if (picture.Picture.Child.OriginalFileData.Value == null)
                throw new ArgumentException("Picture must have OriginalFileData.", "picture");
			if (picture.EditedFileData.Value == null)
				throw new ArgumentException("Picture must have EditedFileData.", "picture");

            AfterConstruction();
        }


        public override string Title
        {
            get { return "Adjust the picture's size"; }
        }


        public override WizardBody GetWizardBody()
        {
            AdjustPictureDimensionsWizardBody wizardBody = new AdjustPictureDimensionsWizardBody();

            wizardBody.MaintainAspectRatioBindableCheckBox.Bind(new BindableCheckBoxSettings(_maintainAspectRatio));
            wizardBody.HeightLabeledBindableIntegerPicker.Bind(new LabeledBindableIntegerPickerSettings(_height));
            wizardBody.WidthLabeledBindableIntegerPicker.Bind(new LabeledBindableIntegerPickerSettings(_width));
            
            return wizardBody;
        }


        void _maintainAspectRatio_ValueChanged(Object sender, EventArgs e)
        {
            if (_maintainAspectRatio.Value)
            {
                // Turning the lock on takes the ratio from the image as it was last resized, not
                // from the original.
                _aspectRatio = ((double)_editedImage.Height) / ((double)_editedImage.Width);
            }
        }

        void _height_ValueChanged(Object sender, EventArgs e)
        {
            if (_maintainAspectRatio.Value)
            {
                // The handler is detached while width is written so that the change does not call
                // _width_ValueChanged, which would write height back and bounce between the two.
                _width.ValueChanged -= _width_ValueChanged;
                // The result is truncated. With a ratio of 0.75 and a height of 301, 301 / 0.75 =
                // 401.33 gives a width of 401.
                _width.Value = (int)(_height.Value / _aspectRatio);
                _width.ValueChanged += _width_ValueChanged;
            }

            // Resizing happens whether or not the lock is on.
            this.ResizeImage(_height.Value, _width.Value);
        }

        private void ResizeImage(int height, int width)
        {
            // A zero height or width skips the resize, so the last good image stays in
            // EditedFileData.
            if (width == 0 || height == 0)
            {
                return;
            }

            // Resizing always starts from the original image, so shrinking and then enlarging does
            // not lose quality. The picture's edited data takes each new size.
            _editedImage = ImageUtility.ZoomImageToBounds(_originalImage, width, height);
            using (MemoryStream stream = new MemoryStream())
            {
                // The output is always JPEG, whatever format the original data had.
                _editedImage.Save(stream, ImageFormat.Jpeg);
                this.Entity.EditedFileData.Value = stream.ToArray();
            }
        }

        void _width_ValueChanged(Object sender, EventArgs e)
        {
            if (_maintainAspectRatio.Value)
            {
                _height.ValueChanged -= _height_ValueChanged;
                // With a ratio of 0.75 and a width of 401, 401 × 0.75 = 300.75 is truncated to a
                // height of 300.
                _height.Value = (int)(_width.Value * _aspectRatio);
                _height.ValueChanged += _height_ValueChanged;
            }
            
            this.ResizeImage(_height.Value, _width.Value);
        }

        void AfterConstruction()
        {
            MemoryStream stream = new MemoryStream(this.Entity.Picture.Child.OriginalFileData.Value);
            _originalImage = Image.FromStream(stream);

            stream = new MemoryStream(this.Entity.EditedFileData.Value);
            _editedImage = Image.FromStream(stream);

            // The starting ratio and sizes come from the edited image, so a picture that was
            // already resized opens at its current size.
            _aspectRatio = ((double) _editedImage.Height) / ((double) _editedImage.Width);
            // The lock starts on. Each field gets its change handler at creation, so every later
            // change to a value reaches the handlers above.
            _maintainAspectRatio = new BindableField<bool>(true, null, _maintainAspectRatio_ValueChanged);
            _height = new BindableField<int>(_editedImage.Height, null, _height_ValueChanged);
            _width = new BindableField<int>(_editedImage.Width, null, _width_ValueChanged);
        }
    }
}
