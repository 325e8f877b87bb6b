/*
 * Wraps one picture entity in a parent wizard. The picture is freshly created in the pictures
 * store unless the caller passes one in, and the constructor adds a child wizard that chooses its
 * file.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class AddRelatedPictureWizard : EntityParentWizard<Picture>
	{
		public AddRelatedPictureWizard()
			: this(DataStore.Pictures.CreateEntity())
		{
		}

		public AddRelatedPictureWizard(Picture picture)
			: base(picture)
		{
			Children.Add(new ChoosePictureFileWizard(Entity));
		}

		public override string OutlineText
		{
			get
			{
				return "Add a picture";
			}
		}

		public Picture Picture
		{
			get
			{
				return Entity;
			}
		}
	}
}
