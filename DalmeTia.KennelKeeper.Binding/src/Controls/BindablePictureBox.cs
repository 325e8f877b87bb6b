/*
 * Shows a picture decoded from the bytes of a bound field and redraws it whenever that field
 * raises ValueChanged. Bind moves the handler from the old field to the new one, with SetSettings
 * in between to show the new picture; SetSettings swaps in the decoded image and disposes the one
 * it replaced, and Dispose drops the subscription.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Picture box showing the picture held in the bound field. With no settings, or no picture
    /// data, it shows nothing.
    /// </summary>
    public class BindablePictureBox : PictureBox
    {
        private BindablePictureBoxSettings _settings;

        public void Bind(BindablePictureBoxSettings settings)
        {
            // Releasing the old field first means rebinding, even to the same settings, never
            // leaves a second handler attached.
            Unsubscribe();
            _settings = settings;
            SetSettings();
            Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        private void SetSettings()
        {
            // The previous picture was decoded here, so it is released here.
            Image previous = Image;

            if (_settings == null || _settings.Image.Value == null)
            {
                Image = null;
            }
            else
            {
                // Bytes that are not an image throw here, before Image changes, so the previous
                // picture stays shown and is not disposed.
                Image = System.Drawing.Image.FromStream(new MemoryStream(_settings.Image.Value));
            }

            // The old image is disposed only after the new one is assigned, so the box never holds
            // a disposed image.
            if (previous != null)
            {
                previous.Dispose();
            }
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Image.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Image.ValueChanged -= _settings_ValueChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
            }
            base.Dispose(disposing);
        }
    }
}
