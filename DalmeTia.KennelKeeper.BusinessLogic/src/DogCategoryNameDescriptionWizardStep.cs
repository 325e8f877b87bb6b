/*
 * Supplies the wizard step where a dog category's name and description are entered. The name must
 * be non-blank and not used by any other category in DataStore.DogCategories. That same rule
 * drives both IsValid and the error text shown beside the name box, and both are recalculated when
 * the category collection changes. The description is bound without any check, and Tips gives
 * fixed help text.
 */
using System.Collections.Generic;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class DogCategoryNameDescriptionWizardStep : EntityWizardStep<DogCategory>
	{
		/// <summary>
		/// Created lazily on first read of IsValid.
		/// </summary>
		private CalculatedBindableField<bool> _isValid;

		public DogCategoryNameDescriptionWizardStep(DogCategory dogCategory)
			: base(dogCategory)
		{
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				if (_isValid == null)
				{
					_isValid = new CalculatedBindableField<bool>(delegate()
					{
						if (StringUtility.StringIsBlank(Entity.Name.Value))
						{
							return false;
						}

						// The reference check skips the category being edited, so an existing
						// category that keeps its own name still passes.
						foreach (DogCategory dogCategory in DataStore.DogCategories.Entities.Values)
						{
							if (dogCategory != Entity && dogCategory.Name.Value == Entity.Name.Value)
							{
								return false;
							}
						}

						return true;
					}, DataStore.DogCategories);
				}

				return _isValid;
			}
		}

		public override string Title
		{
			get { return "Enter category's information"; }
		}

		public override WizardBody GetWizardBody()
		{
			DogCategoryNameDescriptionWizardBody wizardBody = new DogCategoryNameDescriptionWizardBody();

			wizardBody.NameLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings
					(Entity.Name,
					new CalculatedBindableField<string>(delegate()
					{
						// This repeats IsValid's checks in the same order, so a change to one must
						// be matched in the other. An empty string means there is no error to
						// show.
						if (StringUtility.StringIsBlank(Entity.Name.Value))
						{
							return "Category name cannot be blank.";
						}

						foreach (DogCategory dogCategory in DataStore.DogCategories.Entities.Values)
						{
							if (dogCategory != Entity && dogCategory.Name.Value == Entity.Name.Value)
							{
								return "There is already a category with this name.";
							}
						}

						return string.Empty;
					}, DataStore.DogCategories)));
			// The description is optional and has no validation text.
			wizardBody.DescriptionLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings
					(Entity.Description));

			return wizardBody;
		}

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip("What are categories?", "Categories can be setup to classify dogs based on " +
						"different properties. An example can be to categorize dogs based on time such as year, " +
						"decades etc. Other examples can be to categorize based on breeds, origin, shows etc."),
					new Tip("How are categories sorted?", "Categories are sorted alphabetically by name.")
				};
			}
		}
	}
}
