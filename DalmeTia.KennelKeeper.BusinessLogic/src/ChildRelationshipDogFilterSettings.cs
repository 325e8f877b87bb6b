using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Filter that hides dogs already linked to the parent, plus any extra exclusions, before the
	/// base filter rules are applied.
	/// </summary>
	public abstract class ChildRelationshipDogFilterSettings<TParent> : DogFilterSettings where TParent : Entity<TParent>, new()
	{
		private readonly TParent _parent;
		private readonly Dog[] _otherExclusions;

		protected ChildRelationshipDogFilterSettings(TParent parent, params Dog[] otherExclusions)
		{
			_parent = parent;
			_otherExclusions = otherExclusions;
		}

		public override bool ValueMatchesFilter(Dog value)
		{
			foreach (Dog dog in GetChildren(_parent).Values)
			{
				if (value.Equals(dog))
				{
					return false;
				}
			}

			if (_otherExclusions != null)
			{
				foreach (Dog exclusion in _otherExclusions)
				{
					if (value.Equals(exclusion))
					{
						return false;
					}
				}
			}

			return base.ValueMatchesFilter(value);
		}

		protected TParent Parent
		{
			get { return _parent; }
		}

		protected abstract MultiRelationship<TParent, Dog> GetChildren(TParent parent);
	}
}
