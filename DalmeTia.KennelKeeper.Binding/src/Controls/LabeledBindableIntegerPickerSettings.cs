/*
 * Holds the settings for a labeled integer picker: the picker's settings are kept here, while the
 * error provider settings go to LabeledControlSettings. Every constructor chains to the first one.
 * The field-based constructors build the picker settings from the bound value, and they build
 * error provider settings from the error field when one is given, otherwise passing null.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
	public class LabeledBindableIntegerPickerSettings : LabeledControlSettings
	{
		private BindableIntegerPickerSettings _bindableIntegerPickerSettings;

		public LabeledBindableIntegerPickerSettings(BindableIntegerPickerSettings bindableIntegerPickerSettings, BindableErrorProviderSettings bindableErrorProviderSettings) : base(bindableErrorProviderSettings)
		{
			_bindableIntegerPickerSettings = bindableIntegerPickerSettings;
		}

		public LabeledBindableIntegerPickerSettings(BindableIntegerPickerSettings bindableIntegerPickerSettings) : this(bindableIntegerPickerSettings, null)
		{
		}

		public LabeledBindableIntegerPickerSettings(IBindableField<int> value, IBindableField<string> error) : this(new BindableIntegerPickerSettings(value), new BindableErrorProviderSettings(error))
		{
		}

		public LabeledBindableIntegerPickerSettings(IBindableField<int> value) : this(new BindableIntegerPickerSettings(value), null)
		{
		}

		public BindableIntegerPickerSettings BindableIntegerPickerSettings { get { return _bindableIntegerPickerSettings; } }
	}
}
