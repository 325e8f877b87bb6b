using System.IO;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Step that reads a picture file into the picture entity and shows it; valid once a file has
	/// been read.
	/// </summary>
	public sealed class ChoosePictureFileWizardStep : EntityWizardStep<Picture>
	{
		private CalculatedBindableField<bool> _isValid;

		public ChoosePictureFileWizardStep(Picture picture)
			: base(picture)
		{
		}

		public override string Title
		{
			get { return "Choose the picture file"; }
		}

		public override WizardBody GetWizardBody()
		{
			ChoosePictureFileWizardBody body = new ChoosePictureFileWizardBody(this);
			body.PictureBindablePictureBox.Bind(new BindablePictureBoxSettings(Entity.OriginalFileData));
			return body;
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				if (_isValid == null)
				{
					_isValid = new CalculatedBindableField<bool>(
						delegate()
						{
							return Entity.OriginalFileData.Value != null;
						},
						Entity.OriginalFileData);
				}
				return _isValid;
			}
		}

		/// <summary>
		/// Called by the body with the file the user picked: stores the file's bytes, name and path
		/// and a thumbnail the size of the list view's large icons.
		/// </summary>
		public void FileSelected(string fileName)
		{
			byte[] data = File.ReadAllBytes(fileName);
			Entity.OriginalFileName.Value = Path.GetFileName(fileName);
			Entity.OriginalFilePath.Value = fileName;
			Entity.ThumbnailData.Value = ImageUtility.ZoomImageToBounds(data, BindableListView.LargeImageWidth, BindableListView.LargeImageHeight);
			Entity.OriginalFileData.Value = data;
		}
	}
}
