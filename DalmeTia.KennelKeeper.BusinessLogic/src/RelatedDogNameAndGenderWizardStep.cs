/*
 * Wizard step that collects the minimum data for a related dog: prefix, registered name, suffix,
 * gender, whether it shows on the website, and a To Do entry. The constructor decides once whether
 * gender can be edited; it is editable only when the dog has no gender yet, and when it is locked
 * an extra tip explains why. GetWizardBody binds each control to a field of the dog. The prefix
 * and suffix choices are gathered from every dog in the data store, and the error texts are
 * calculated against the store's dogs. IsValid repeats the name and gender checks as one cached
 * flag.
 */
using System;
using System.Collections.Generic;
using Wizard = DalmeTia.KennelKeeper.BusinessLogic.RelatedDogNameAndGenderWizard;
using WizardStep = DalmeTia.KennelKeeper.BusinessLogic.RelatedDogNameAndGenderWizardStep;
using Entity = DalmeTia.KennelKeeper.DataModel.Dog;
using DataStore = DalmeTia.KennelKeeper.DataModel.DataStore;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Represents the step where the dog's name and gender are specified.
	/// </summary>
	public sealed class RelatedDogNameAndGenderWizardStep : EntityWizardStep<Entity>
	{
		#region Constructor
		
		/// <summary>
		/// Creates a new RelatedDogNameAndGenderWizardStep object.
		/// </summary>
		public RelatedDogNameAndGenderWizardStep(Entity dog)
		: base(dog)
		{
			// Captured once at construction: a dog whose gender is already set gets a locked
			// gender box, and setting the gender later does not change this flag.
			_genderEnabled = !dog.Gender.Value.HasValue;
		}

		#endregion

		#region Properties
		
		public override string Title
		{
            get { return "Enter the dog's name and gender"; }
        }

		#endregion

		#region Methods

		public override WizardBody GetWizardBody()
		{
            RelatedDogNameAndGenderWizardBody wizardBody = new RelatedDogNameAndGenderWizardBody();

			// The prefix choices are built from the Prefix value of every dog in the store, while
			// the selection itself is tied to this dog's Prefix field.
			wizardBody.PrefixLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(
						new BindableDictionaryComboBoxList<Guid, Entity>(
							DataStore.Dogs.Entities,
							true,
							delegate ( KeyValuePair<Guid, Entity> keyValuePair )
							{
								return new BindableComboBoxItem ( keyValuePair.Value.Prefix.Value );
							} ),
						Entity.Prefix ) ) );

			wizardBody.RegisteredNameLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings(
					new BindableTextBoxSettings ( Entity.RegisteredName ),
					new BindableErrorProviderSettings ( new CalculatedBindableField<string>(
						delegate ()
						{
							if ( StringUtility.StringIsBlank ( Entity.RegisteredName.Value ) )
							{
								return "Registered name cannot be blank.";
							}
							
							// Duplicates are searched across all stored dogs, skipping this dog by
							// reference so its own entry never counts as a clash.
							foreach ( Entity dog in DataStore.Dogs.Entities.Values )
							{
								if ( !ReferenceEquals ( dog, Entity ) )
								{
									// The comparison is exact and case-sensitive, so "Rex" and
									// "rex" are not reported as the same name.
									if ( dog.RegisteredName.Value == Entity.RegisteredName.Value )
									{
										return "There is already a dog with this registered name.";
									}
								}
							}
							
							return String.Empty;
						},
						DataStore.Dogs ) ) ) );

			wizardBody.SuffixLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(
						new BindableDictionaryComboBoxList<Guid, Entity>(
							DataStore.Dogs.Entities,
							true,
							delegate ( KeyValuePair<Guid, Entity> keyValuePair )
							{
								return new BindableComboBoxItem ( keyValuePair.Value.Suffix.Value );
							} ),
						Entity.Suffix ) ) );

			// The gender settings are kept in a variable so that Enabled can be set on them before
			// they are bound.
			LabeledBindableComboBoxSettings genderSettings = new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(
						new EnumComboBoxList<Entity.DogGender> ( true ),
						Entity.Gender ),
					new BindableErrorProviderSettings ( new CalculatedBindableField<string>(
						delegate ()
						{
							// Gender is nullable, and no value means it has not been chosen yet.
							if ( !Entity.Gender.Value.HasValue )
							{
								return "Gender cannot be blank.";
							}
							
							return String.Empty;
						},
						Entity.Gender ) ) );

			// A plain field built from the captured flag, not a calculated one, so the box does
			// not follow later gender changes.
			genderSettings.BindableComboBoxSettings.Enabled = new BindableField<bool> ( _genderEnabled );

			wizardBody.GenderLabeledBindableComboBox.Bind ( genderSettings );

			wizardBody.ShowDogOnWebsiteBindableCheckBox.Bind (
				new BindableCheckBoxSettings ( Entity.ShowOnWebsite ) );

			// The To Do control is bound to the dog itself rather than to one of its fields.
			wizardBody.AddEntityToDoList.Bind ( Entity );

			return wizardBody;
		}

		private bool _genderEnabled;

		public override BindableField<bool> IsValid
		{
			get
			{
				// Created on the first read only, so every later reader gets the same field
				// object.
				if ( _isValid == null )
				{
					_isValid = new CalculatedBindableField<bool> (
						delegate ()
						{
							// Invalid when the registered name is null or empty or the gender is
							// missing; otherwise the duplicate-name scan below decides.
							if ( String.IsNullOrEmpty ( Entity.RegisteredName.Value ) || !Entity.Gender.Value.HasValue )
							{
								return false;
							}
							
							foreach ( Entity dog in DataStore.Dogs.Entities.Values )
							{
								if ( !ReferenceEquals ( dog, Entity ) )
								{
									if ( dog.RegisteredName.Value == Entity.RegisteredName.Value )
									{
										return false;
									}
								}
							}
							
							return true;
						},
						DataStore.Dogs );
				}

				return _isValid;
			}
		}
		
		private CalculatedBindableField<bool> _isValid;

		#endregion

		#region TipCollection Creation

		public override List<Tip> Tips
		{
			get
			{
				List<Tip> tips = new List<Tip>();

				tips.Add ( new Tip ( "What is the To Do list?",
									 "The To Do list contains any To Do items that are outstanding. A To Do is created when " +
									 "a dog or person is partially, but not fully populated. This typically happens when " +
									 "created a related dog or person. Rather than fully populating the related dog or person, " +
									 "only the very basic information is populated, and any remaining information is populated later." ) );

				// The explanation is added only when the gender box is locked, so an editable step
				// shows two tips and a locked one shows three.
				if ( !this._genderEnabled )
				{
					tips.Add ( new Tip ( "Why the gender not editable?",
								"The gender is not editable when it is known due to the relationship that is being created, " +
								"e.g. the dog is the sire of another dog." ) );
				}

				tips.Add ( new Tip ( "What are the prefix and suffix fields?",
									"The prefix field is prepended to the dog's registered name. It is typically " +
									"used to indicate championships (e.g. Can. Ch.). A new prefix can be created by " +
									"simply typing it into the field. Additionally, a previously created prefix can " +
									"be selected from the drop down list. Suffix is similar, except that it is appended " +
									"to the dog's registered name (e.g. CDX)." ) );

                return tips;
			}
		}

		#endregion
	}
}
