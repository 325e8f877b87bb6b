/*
 * Base filter for choosing a person to add to a parent entity's multi-valued person relationship.
 * It rejects anyone already among the parent's children (supplied by the subclass through
 * GetChildren) or in the extra exclusions, then defers to the base person filter.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class ChildRelationshipPersonFilterSettings<TParent> : PersonFilterSettings where TParent : Entity<TParent>, new()
	{
		private readonly TParent _parent;
		private readonly Person[] _otherExclusions;

		protected ChildRelationshipPersonFilterSettings(TParent parent, params Person[] otherExclusions)
		{
			_parent = parent;
			_otherExclusions = otherExclusions;
		}

		public override bool ValueMatchesFilter(Person value)
		{
			// The rejections are checked in order: existing children first, then the extra
			// exclusions, and only then the base rules. Matching uses Equals, so duplicates in
			// either list are harmless.
			foreach (Person person in GetChildren(_parent).Values)
			{
				if (value.Equals(person))
				{
					return false;
				}
			}

			// A caller can pass null explicitly for the params array, so it is checked before
			// looping.
			if (_otherExclusions != null)
			{
				foreach (Person exclusion in _otherExclusions)
				{
					if (value.Equals(exclusion))
					{
						return false;
					}
				}
			}

			return base.ValueMatchesFilter(value);
		}

		protected abstract MultiRelationship<TParent, Person> GetChildren(TParent parent);
	}
}
