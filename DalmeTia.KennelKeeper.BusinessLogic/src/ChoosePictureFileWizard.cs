using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Single-step wizard that loads the picture's file; it can't finish until a file is read.
	/// </summary>
	public sealed class ChoosePictureFileWizard : EntityLeafWizard<Picture>
	{
		private CalculatedBindableField<bool> _isValid;

		public ChoosePictureFileWizard(Picture picture)
			: base(picture)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new ChoosePictureFileWizardStep(Entity);
		}

		public override string OutlineText
		{
			get { return "Picture file"; }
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
	}
}
