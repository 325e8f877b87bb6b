using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	/// <summary>
	/// Represents a step that shows a list of radio buttons for the user to choose one option from.
	/// </summary>
	public abstract class RadioButtonWizardStep : WizardStep {
		#region Option Class

		/// <summary>
		/// Represents a single available option mapped to a radio button.
		/// </summary>
		public class Option {
			private string _text;
			/// <summary>
			/// Creates a new Option instance.
			/// </summary>
			/// <param name="text">text to show the user to describe this option.</param>
			public Option(string text) {
				// The text is set only once; Option has no setter, so the text cannot be changed
				// after creation.
				_text = text;
			}
			/// <summary>
			/// Gets the text to show the user to describe this option.
			/// </summary>
			public string Text {
				get { return _text; }
			}
		}

		#endregion

		private List<Option> _options;
		private object _selectedOption;
		/// <summary>
		/// Returns the options to show to the user; each option represents a radio button.
		/// </summary>
		/// <returns>Array of Option instances.</returns>
		public abstract Option[] GetOptions();
		/// <summary>
		/// Creates a new RadioButtonWizardStep instance.
		/// </summary>
		protected RadioButtonWizardStep() {}
		/// <summary>
		/// Returns a new Windows Form instance of RadioButtonWizardBody.
		/// </summary>
		/// <returns>RadioButtonWizardBody instance.</returns>
		public override WizardBody GetWizardBody() {
			// Each call creates a new form body bound to this step.
			return new RadioButtonWizardBody(this);
		}
		/// <summary>
		/// Gets the options; each option represents a radio button.
		/// </summary>
		public IList<Option> Options {
			get {
				if (_options == null) {
					// GetOptions is called only once; the list is cached for the lifetime of the
					// step, so later changes to what GetOptions would return are not picked up.
					_options = new List<Option>(GetOptions());
				}

				return _options;
			}
		}
		/// <summary>
		/// Gets/sets the user selected option. Valid options are available from the Options property.
		/// </summary>
		public virtual object SelectedOption {
			get { return _selectedOption; }
			// Accepts any object with no check against Options; null means that nothing is
			// selected.
			set { _selectedOption = value; }
		}
	}
}
