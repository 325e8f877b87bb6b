using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dog filter that hides dogs already attached to a given picture.
	/// </summary>
	public class PicturedDogFilterSettings : DogFilterSettings
	{
		public PicturedDogFilterSettings(Picture parent)
		{
			_parent = parent;
		}

        private readonly Picture _parent;

        /// <summary>
        /// A dog already on the picture is rejected before the ordinary field filters run, so it
        /// never shows whatever else matches.
        /// </summary>
        public override bool ValueMatchesFilter(Dog value)
        {
            foreach (DogPicture dogPicture in _parent.PictureDogPictures.Values)
            {
                if (value.Equals(dogPicture.Dog.Child))
                {
                    return false;
                }
            }
            return base.ValueMatchesFilter(value);
        }
	}
}
