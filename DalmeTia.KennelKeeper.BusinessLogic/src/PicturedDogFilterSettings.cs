/*
 * Narrows the dog filter for one picture. A dog is rejected if it is already linked to the parent
 * picture or is in the extra exclusions, and only after that are the inherited criteria applied.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dog filter that hides dogs already attached to a given picture, and the other exclusions.
	/// </summary>
	public class PicturedDogFilterSettings : DogFilterSettings
	{
		public PicturedDogFilterSettings(Picture parent, params Dog[] otherExclusions)
		{
			_parent = parent;
			_otherExclusions = otherExclusions;
		}

        private readonly Picture _parent;
        private readonly Dog[] _otherExclusions;

        /// <summary>
        /// Each DogPicture's Dog.Child is compared with Equals against the candidate.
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
            // Array.IndexOf also compares with Equals; when no extra exclusions are passed, the
            // params array is empty and this test rejects nothing.
            if (Array.IndexOf(_otherExclusions, value) >= 0)
            {
                return false;
            }
            return base.ValueMatchesFilter(value);
        }
	}
}
