/*
 * Wizard page showing a details-view list above a bottom strip with add and remove links; the
 * WizardBody overrides point the user at the add link while the list is empty.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>Default list wizard BodyWindow</summary>
    public partial class ChildListWizardBody : WizardBody
    {
        /// <summary>Ctor</summary>
        public ChildListWizardBody()
        {
            InitializeComponent();

        }
        /// <summary>Show tooltips</summary>
        public override void ShowDefaultTooltip()
        {
            // The add link must have both a tooltip title and text set; otherwise nothing is
            // shown, even for an empty list.
            if (BindableListView.Items.Count == 0 &&
                AddBindableLinkLabel.BindableControlSettings.ToolTipTitle != null && AddBindableLinkLabel.BindableControlSettings.ToolTipText !=null)
            {
                DefaultToolTip.ToolTipTitle = AddBindableLinkLabel.BindableControlSettings.ToolTipTitle.Value;
                DefaultToolTip.Show(AddBindableLinkLabel.BindableControlSettings.ToolTipText.Value, AddBindableLinkLabel);
                // This timed overload closes the tip after 3000 ms.
                DefaultToolTip.Show(AddBindableLinkLabel.BindableControlSettings.ToolTipText.Value, AddBindableLinkLabel, 3000);
            }
        }
        /// <summary>Hide tooltips</summary>
        public override void HideDefaultTooltip()
        {
            // Hides only the tip anchored to the add link.
            DefaultToolTip.Hide(AddBindableLinkLabel);
        }
    }
}
