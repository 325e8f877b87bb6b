/*
 * Base for wizard steps that present command-link options, each with text and a supplemental
 * explanation, and remember which option was selected. The options are built once from the
 * subclass's CreateOptions on first access.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class CommandLinkWizardStep : WizardStep
	{
		public class Option
		{
			private string _text;
			private string _supplementalExplanation;

			public Option (string text, string supplementalExplanation)
			{
				_text = text;
				_supplementalExplanation = supplementalExplanation;
			}

			public string Text
			{
				get { return _text; }
			}

			public string SupplementalExplanation
			{
				get { return _supplementalExplanation; }
			}
		}

		private List<Option> _options;
		private object _selectedOption;

		protected CommandLinkWizardStep ()
		{
		}

		public override WizardBody  GetWizardBody()
		{
			return new CommandLinkWizardBody(this);
		}

		public override BindableField<bool> IsValid
		{
			// A new field holding false is returned on every read.
			get { return new BindableField<bool>(false); }
		}

		public IList<Option> Options
		{
			get
			{
				if (_options == null)
				{
					_options = new List<Option>(this.CreateOptions());
				}
				return _options;
			}
		}

		protected abstract CommandLinkWizardStep.Option[] CreateOptions ();

		/// <summary>
		/// Held as object; callers compare it by reference against the option instances.
		/// </summary>
		public virtual object SelectedOption
		{
			get { return _selectedOption; }
			set
			{
				_selectedOption = value;
			}
		}
	}
}
