/*
 * Wizard step that lets the user pick a category for a dog and offers a link to start a new wizard
 * for creating a category. GetWizardBody binds a combo box listing every DogCategory in the data
 * store to the dog's Category relationship. It also binds a link label whose click calls
 * OnGoToNewWizard. Tips supplies a single help entry that explains categories.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class DogDogCategoryWizardStep : EntityWizardStep<Dog>
	{
		public DogDogCategoryWizardStep(Dog dog)
			: base(dog)
		{
		}

		public override string Title
		{
			get { return string.Format(CultureInfo.InvariantCulture, "Select the category for {0}", Entity.GetDisplayName()); }
		}

		public override WizardBody GetWizardBody()
		{
			DogDogCategoryWizardBody body = new DogDogCategoryWizardBody();

			#region Category
			// Each combo item wraps the DogCategory object itself and displays its Name. The
			// second delegate maps the chosen category to its Members relationship, so the single
			// Category link on the dog and the category's member list are tied together.
			body.CategoryLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new SingleRelationshipBindableComboBoxSettings<Dog, DogCategory>(
						new BindableDictionaryComboBoxList<Guid, DogCategory>(
							DataStore.DogCategories.Entities,
							true,
							delegate(KeyValuePair<Guid, DogCategory> keyValuePair)
							{
								return new BindableComboBoxItem(keyValuePair.Value, keyValuePair.Value.Name.Value);
							}
						),
						Entity.Category,
						delegate(DogCategory child)
						{
							return child.Members;
						}
					)
				)
			);
			#endregion Category

			#region Add LinkLabel
			BindableLinkLabelSettings addLinkLabelSettings = new BindableLinkLabelSettings(
				new BindableField<string>("Add New Category")
			);
			addLinkLabelSettings.ToolTipTitle = new BindableField<string>("Create a category");
			addLinkLabelSettings.ToolTipText = new BindableField<string>("Click here to create new category for this dog.");
			// Subscribed before Bind, so the handler is already attached when the control takes
			// the settings.
			addLinkLabelSettings.Click += addLinkLabelSettings_Click;
			body.AddBindableLinkLabel.Bind(addLinkLabelSettings);
			#endregion Add LinkLabel

			return body;
		}

		/// <summary>
		/// A new list is built on every read, so callers can change it without affecting later
		/// reads.
		/// </summary>
		public override List<Tip> Tips
		{
            get
            {
                return new List<Tip>() { 
				    new Tip(
					    "What are categories?",
					    "Categories can be setup to classify dogs based on different properties. An example can be to categorize dogs based on time such as year, decades etc. Other examples can be to categorize based on breeds, origin, shows etc."
				    )
                };
            }
		}

		private void addLinkLabelSettings_Click(object sender, EventArgs e)
		{
			OnGoToNewWizard();
		}
	}
}
