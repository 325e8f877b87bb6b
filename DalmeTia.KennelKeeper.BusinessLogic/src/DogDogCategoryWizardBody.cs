/*
 * Wizard page with a category drop-down list and an add link docked along the bottom; the
 * overrides show the add link's configured tooltip only when the combo box's bound list holds
 * exactly one entry.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>Dog registration wizard DogBody</summary>
    public partial class DogDogCategoryWizardBody : WizardBody
    {
        /// <summary>default Ctor</summary>
        public DogDogCategoryWizardBody()
        {
            InitializeComponent();
        }

        /// <summary>Show default ToolTip</summary>
        public override void ShowDefaultTooltip()
        {
            // With two or more entries, or with no tooltip title or text on the add link, the tip
            // stays hidden.
            if (CategoryLabeledBindableComboBox.Settings.BindableComboBoxSettings.List.Count == 1 &&
                 AddBindableLinkLabel.BindableControlSettings.ToolTipTitle != null &&
                 AddBindableLinkLabel.BindableControlSettings.ToolTipText != null)
            {
                DefaultToolTip.ToolTipTitle = AddBindableLinkLabel.BindableControlSettings.ToolTipTitle.Value;
                DefaultToolTip.Show(AddBindableLinkLabel.BindableControlSettings.ToolTipText.Value, AddBindableLinkLabel);
                // The timed overload closes the tip after 10000 ms, longer than the child list
                // page's 3000 ms.
                DefaultToolTip.Show(AddBindableLinkLabel.BindableControlSettings.ToolTipText.Value, AddBindableLinkLabel, 10000);
            }
        }
        /// <summary>Hide default ToolTip</summary>
        public override void HideDefaultTooltip()
        {
            DefaultToolTip.Hide(AddBindableLinkLabel);
        }
    }
}
