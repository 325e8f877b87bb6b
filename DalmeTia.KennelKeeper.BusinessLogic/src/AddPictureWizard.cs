/*
 * Adds a picture by creating a new Picture entity or taking a given one and sharing it with two
 * child wizards: one chooses the picture file and one lists pictured dogs.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class AddPictureWizard : EntityParentWizard<Picture>
	{
		public AddPictureWizard () : this(DataStore.Pictures.CreateEntity())
		{
		}

		public AddPictureWizard (Picture picture) : base(picture)
		{
			this.Children.Add(new ChoosePictureFileWizard(Entity));
			this.Children.Add(new PicturedDogChildListWizard(Entity));
		}

		public override string OutlineText
		{
			get { return "Add a picture"; }
		}

		public Picture Picture
		{
			get { return this.Entity; }
		}
	}
}
