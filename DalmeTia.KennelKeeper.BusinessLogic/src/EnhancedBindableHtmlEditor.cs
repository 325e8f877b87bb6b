using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// HTML editor with an extra link option, "Dog...", that links the selection to a dog's page;
    /// the click is passed with the selection to the bound EnhancedBindableHtmlEditorSettings.
    /// </summary>
    public class EnhancedBindableHtmlEditor : BindableHtmlEditor
    {
        private EnhancedBindableHtmlEditorSettings _enhancedSettings;

        /// <summary>
        /// Binds as the base editor does and keeps the settings that receive the link clicks.
        /// </summary>
        public void Bind(EnhancedBindableHtmlEditorSettings settings)
        {
            _enhancedSettings = settings;
            base.Bind(settings);
        }

        /// <summary>
        /// Runs from the base constructor, so the click handler reads the settings only when
        /// clicked.
        /// </summary>
        protected override List<ToolStripItem> GetAdditionalLinkToolStripItems()
        {
            ToolStripMenuItem dogToolStripMenuItem = new ToolStripMenuItem();
            dogToolStripMenuItem.Name = "dogToolStripMenuItem";
            dogToolStripMenuItem.Text = "Dog...";
            dogToolStripMenuItem.Click += new EventHandler(dogToolStripMenuItem_Click);
            return new List<ToolStripItem>(new ToolStripItem[] { dogToolStripMenuItem });
        }

        private void dogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_enhancedSettings != null)
            {
                _enhancedSettings.OnCreateDogLinkClick(GetHtmlSelection());
            }
        }
    }
}
