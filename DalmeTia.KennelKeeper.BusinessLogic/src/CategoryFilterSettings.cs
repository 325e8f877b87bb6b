/*
 * Filters dog categories by name and description text typed into two bound text boxes. Each text
 * box setting and each underlying field is created on first access. Each field reports edits
 * through ValueChanged, which raises OnChanged so the list showing categories can filter again.
 * ValueMatchesFilter then tests each category against the current text.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
using System;
using System.ComponentModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public class CategoryFilterSettings :
    FilterSettings<DogCategory>
  {
    private BindableField<string> _name;
    private BindableField<string> _description;

    private LabeledBindableTextBoxSettings _nameLabeledBindableTextBoxSettings;
    private LabeledBindableTextBoxSettings _descriptionLabeledBindableTextBoxSettings;

    public LabeledBindableTextBoxSettings NameLabeledBindableTextBoxSettings
    {
      get
      {
        if (_nameLabeledBindableTextBoxSettings == null)
        {
          _nameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(Name);
        }

        return _nameLabeledBindableTextBoxSettings;
      }
    }

    public LabeledBindableTextBoxSettings DescriptionLabeledBindableTextBoxSettings
    {
      get
      {
        if (_descriptionLabeledBindableTextBoxSettings == null)
        {
          _descriptionLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(Description);
        }

        return _descriptionLabeledBindableTextBoxSettings;
      }
    }

    /// <summary>
    /// A null value passes, and so do empty filter fields. Otherwise each filled field must appear
    /// as a case-insensitive substring, so the name filter "toy" matches "Toy Group" but not
    /// "Terrier".
    /// </summary>
    public override bool ValueMatchesFilter(DogCategory value)
    {
      if (value == null)
      {
        return true;
      }

      if (!string.IsNullOrEmpty(Name.Value) && value.Name.Value.IndexOf(Name.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
      {
        return false;
      }

      if (!string.IsNullOrEmpty(Description.Value) && value.Description.Value.IndexOf(Description.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Starts empty, so a new filter lets every category through until text is entered.
    /// </summary>
    private BindableField<string> Name
    {
      get
      {
        if (_name == null)
        {
          _name = new BindableField<string>(string.Empty, null, ValueChanged);
        }

        return _name;
      }
    }

    private BindableField<string> Description
    {
      get
      {
        if (_description == null)
        {
          _description = new BindableField<string>(string.Empty, null, ValueChanged);
        }

        return _description;
      }
    }

    private void ValueChanged(object sender, EventArgs e)
    {
      OnChanged();
    }
  }
}
