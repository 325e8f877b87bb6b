namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a picture box: the field that holds the encoded picture.
    /// </summary>
    public class BindablePictureBoxSettings
    {
        private IBindableField<byte[]> _image;

        public BindablePictureBoxSettings(IBindableField<byte[]> image)
        {
            _image = image;
        }

        public IBindableField<byte[]> Image
        {
            get
            {
                return _image;
            }
        }
    }
}
