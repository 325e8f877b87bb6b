/*
 * Offers three command-link choices for a picture's size: a recommended size with the width fixed
 * at 488 pixels, the original file's size, or custom dimensions. The constructor decodes the
 * picture's original file bytes once to read its size, builds all three options and preselects the
 * original size. CreateOptions returns those same three instances in that order.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class ChooseDogPictureDimensionsWizardStep : CommandLinkWizardStep
	{
		private const int _recommendedWidth = 488;
		private CommandLinkWizardStep.Option _recommendedDimensionsOption;
		private CommandLinkWizardStep.Option _originalDimensionsOption;
		private CommandLinkWizardStep.Option _changeDimensionsOptions;
		private int _recommendedHeight;

		public ChooseDogPictureDimensionsWizardStep (Picture picture)
		{
			System.Drawing.Image i = System.Drawing.Image.FromStream(new System.IO.MemoryStream(picture.OriginalFileData.Value));
			// Scales the height by the factor that brings the width to 488, truncating toward
			// zero; a 976 x 732 image gives a factor of 2.0 and a height of 366.
			_recommendedHeight = (int)(i.Height / (i.Width / (double)_recommendedWidth));
			// Both option texts print the height first, then the width.
			_recommendedDimensionsOption = new Option(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Use recommended dimensions ({0} x {1}).", _recommendedHeight, _recommendedWidth), "");
			_originalDimensionsOption = new Option(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Use original file's dimensions ({0} x {1}).", i.Height, i.Width), "");
			_changeDimensionsOptions = new Option("Customize the picture's dimensions.", "");
			this.SelectedOption = _originalDimensionsOption;
		}

		protected override Option[] CreateOptions ()
		{
			return new CommandLinkWizardStep.Option[] { _recommendedDimensionsOption, _originalDimensionsOption, _changeDimensionsOptions };
		}

		public override string Title
		{
			get { return "Adjust the picture's dimensions"; }
		}

		public CommandLinkWizardStep.Option RecommendedDimensionsOption
		{
			get { return _recommendedDimensionsOption; }
		}

		public CommandLinkWizardStep.Option OriginalDimensionsOption
		{
			get { return _originalDimensionsOption; }
		}

		public CommandLinkWizardStep.Option ChangeDimensionsOptions
		{
			get { return _changeDimensionsOptions; }
		}

		public int RecommendedHeight
		{
			get { return _recommendedHeight; }
		}

		public static int RecommendedWidth
		{
			get { return ChooseDogPictureDimensionsWizardStep._recommendedWidth; }
		}
	}
}
