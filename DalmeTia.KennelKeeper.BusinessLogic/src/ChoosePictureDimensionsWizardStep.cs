/*
 * Offers three ways to size a picture for web upload: a size scaled to a fixed width, the original
 * size, or custom dimensions. The constructor decodes the picture's original file bytes once to
 * read its size, derives the scaled height, and builds the three options with those numbers in
 * their labels. CreateOptions returns the options in that order. The public option properties let
 * callers compare SelectedOption against each one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// A wizard step to choose the image dimensions for pictures being uploaded to the web.
    /// </summary>
    public sealed class ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity> : CommandLinkWizardStep
        where TEntityPicture : EntityPicture<TEntityPicture, TEntity>, new()
        where TEntity : Entity<TEntity>, new()
    {
        /// <summary>
        /// Target width for the recommended option; the height is scaled from it so the aspect
        /// ratio is kept.
        /// </summary>
        private const int _recommendedWidth = 488;
        private Option _recommendedDimensionsOption;
        private Option _originalDimensionsOption;
        private Option _changeDimensionsOptions;
        private int _recommendedHeight;

        public ChoosePictureDimensionsWizardStep(TEntityPicture picture)
        {
            Image img = Image.FromStream(new MemoryStream(picture.Picture.Child.OriginalFileData.Value));
            // Height scaled to the recommended width and truncated by the int cast: a 1000 wide by
            // 750 high image gives 750 / (1000 / 488.0) = 366.
            _recommendedHeight = (int)(img.Height / (img.Width / Convert.ToDouble(_recommendedWidth)));
            // Labels put height before width, so the example above reads '366 x 488'.
            _recommendedDimensionsOption = new Option(
                string.Format(CultureInfo.InvariantCulture, "Use recommended dimensions ({0} x {1}).", _recommendedHeight, _recommendedWidth),
                "");
            _originalDimensionsOption = new Option(
                string.Format(CultureInfo.InvariantCulture, "Use original file's dimensions ({0} x {1}).", img.Height, img.Width),
                "");
            _changeDimensionsOptions = new Option(
                "Customize the picture's dimensions.",
                "");
            // The original size is the default choice until the user picks another option.
            SelectedOption = _originalDimensionsOption;
        }

        protected override Option[] CreateOptions()
        {
            return new Option[] { _recommendedDimensionsOption, _originalDimensionsOption, _changeDimensionsOptions };
        }

        public override string Title
        {
            get { return "Adjust the picture's dimensions"; }
        }

        public Option RecommendedDimensionsOption
        {
            get { return _recommendedDimensionsOption; }
        }

        public Option OriginalDimensionsOption
        {
            get { return _originalDimensionsOption; }
        }

        public Option ChangeDimensionsOptions
        {
            get { return _changeDimensionsOptions; }
        }

        public int RecommendedHeight
        {
            get { return _recommendedHeight; }
        }

        public int RecommendedWidth
        {
            get { return _recommendedWidth; }
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>(new Tip[]
                {
                    new Tip("Why should I resize the picture?", "There are two reasons to resize the picture. First, some templates will adjust the way the picture is displayed on the web site according to the specified size. Secondly, for all templates, smaller pictures will upload and download faster, which is particularly a concern for modem users.")
                });
            }
        }
    }
}
