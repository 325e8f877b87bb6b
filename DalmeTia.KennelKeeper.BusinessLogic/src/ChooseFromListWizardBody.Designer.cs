using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ChooseFromListWizardBody : DalmeTia.KennelKeeper.BusinessLogic.WizardBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._filterPanel = new System.Windows.Forms.Panel();
            this.FilterBodyPanel = new System.Windows.Forms.Panel();
            this._filterCaptionPanel = new System.Windows.Forms.Panel();
            this._filterTitleLabel = new System.Windows.Forms.Label();
            this._filterExpansionButton = new System.Windows.Forms.Button();
            this._nonFilterPanel = new System.Windows.Forms.Panel();
            this.BindableListView = new DalmeTia.KennelKeeper.Binding.Controls.BindableListView();
            this._linkLabelPanel = new System.Windows.Forms.Panel();
            this.DeleteBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.EditBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.AddBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this._filterPanel.SuspendLayout();
            this._filterCaptionPanel.SuspendLayout();
            this._nonFilterPanel.SuspendLayout();
            this._linkLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _filterPanel
            // 
            this._filterPanel.BackColor = System.Drawing.SystemColors.Info;
            this._filterPanel.Controls.Add(this.FilterBodyPanel);
            this._filterPanel.Controls.Add(this._filterCaptionPanel);
            this._filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._filterPanel.Location = new System.Drawing.Point(0, 0);
            this._filterPanel.Name = "_filterPanel";
            this._filterPanel.Size = new System.Drawing.Size(1245, 30);
            this._filterPanel.TabIndex = 1;
            this._filterPanel.Resize += new System.EventHandler(this._filterPanel_Resize);
            // 
            // FilterBodyPanel
            // 
            this.FilterBodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterBodyPanel.Location = new System.Drawing.Point(0, 21);
            this.FilterBodyPanel.Name = "FilterBodyPanel";
            this.FilterBodyPanel.Size = new System.Drawing.Size(1245, 9);
            this.FilterBodyPanel.TabIndex = 3;
            // 
            // _filterCaptionPanel
            // 
            this._filterCaptionPanel.BackColor = System.Drawing.SystemColors.Info;
            this._filterCaptionPanel.Controls.Add(this._filterTitleLabel);
            this._filterCaptionPanel.Controls.Add(this._filterExpansionButton);
            this._filterCaptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._filterCaptionPanel.Location = new System.Drawing.Point(0, 0);
            this._filterCaptionPanel.Name = "_filterCaptionPanel";
            this._filterCaptionPanel.Size = new System.Drawing.Size(1245, 21);
            this._filterCaptionPanel.TabIndex = 2;
            // 
            // _filterTitleLabel
            // 
            this._filterTitleLabel.AutoSize = true;
            this._filterTitleLabel.Location = new System.Drawing.Point(41, 6);
            this._filterTitleLabel.Name = "_filterTitleLabel";
            this._filterTitleLabel.Size = new System.Drawing.Size(29, 13);
            this._filterTitleLabel.TabIndex = 3;
            this._filterTitleLabel.Text = "Filter";
            // 
            // _filterExpansionButton
            // 
            this._filterExpansionButton.Location = new System.Drawing.Point(0, 3);
            this._filterExpansionButton.Margin = new System.Windows.Forms.Padding(0);
            this._filterExpansionButton.Name = "_filterExpansionButton";
            this._filterExpansionButton.Size = new System.Drawing.Size(24, 18);
            this._filterExpansionButton.TabIndex = 2;
            this._filterExpansionButton.Text = "+";
            this._filterExpansionButton.UseVisualStyleBackColor = true;
            this._filterExpansionButton.Click += new System.EventHandler(this._filterExpansionButton_Click);
            // 
            // _nonFilterPanel
            // 
            this._nonFilterPanel.Controls.Add(this.BindableListView);
            this._nonFilterPanel.Controls.Add(this._linkLabelPanel);
            this._nonFilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._nonFilterPanel.Location = new System.Drawing.Point(0, 30);
            this._nonFilterPanel.Name = "_nonFilterPanel";
            this._nonFilterPanel.Size = new System.Drawing.Size(1245, 656);
            this._nonFilterPanel.TabIndex = 2;
            // 
            // BindableListView
            // 
            this.BindableListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BindableListView.FullRowSelect = true;
            this.BindableListView.HideSelection = false;
            this.BindableListView.Location = new System.Drawing.Point(0, 0);
            this.BindableListView.MultiSelect = false;
            this.BindableListView.Name = "BindableListView";
            this.BindableListView.ShowItemToolTips = true;
            this.BindableListView.Size = new System.Drawing.Size(1245, 626);
            this.BindableListView.TabIndex = 3;
            this.BindableListView.UseCompatibleStateImageBehavior = false;
            // 
            // _linkLabelPanel
            // 
            this._linkLabelPanel.Controls.Add(this.DeleteBindableLinkLabel);
            this._linkLabelPanel.Controls.Add(this.EditBindableLinkLabel);
            this._linkLabelPanel.Controls.Add(this.AddBindableLinkLabel);
            this._linkLabelPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._linkLabelPanel.Location = new System.Drawing.Point(0, 626);
            this._linkLabelPanel.Name = "_linkLabelPanel";
            this._linkLabelPanel.Size = new System.Drawing.Size(1245, 30);
            this._linkLabelPanel.TabIndex = 2;
            // 
            // DeleteBindableLinkLabel
            // 
            this.DeleteBindableLinkLabel.AutoSize = true;
            this.DeleteBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.DeleteBindableLinkLabel.Location = new System.Drawing.Point(198, 0);
            this.DeleteBindableLinkLabel.Name = "DeleteBindableLinkLabel";
            this.DeleteBindableLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.DeleteBindableLinkLabel.Size = new System.Drawing.Size(99, 18);
            this.DeleteBindableLinkLabel.TabIndex = 6;
            this.DeleteBindableLinkLabel.TabStop = true;
            this.DeleteBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // EditBindableLinkLabel
            // 
            this.EditBindableLinkLabel.AutoSize = true;
            this.EditBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.EditBindableLinkLabel.Location = new System.Drawing.Point(99, 0);
            this.EditBindableLinkLabel.Name = "EditBindableLinkLabel";
            this.EditBindableLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.EditBindableLinkLabel.Size = new System.Drawing.Size(99, 18);
            this.EditBindableLinkLabel.TabIndex = 5;
            this.EditBindableLinkLabel.TabStop = true;
            this.EditBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // AddBindableLinkLabel
            // 
            this.AddBindableLinkLabel.AutoSize = true;
            this.AddBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.AddBindableLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.AddBindableLinkLabel.Name = "AddBindableLinkLabel";
            this.AddBindableLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.AddBindableLinkLabel.Size = new System.Drawing.Size(99, 18);
            this.AddBindableLinkLabel.TabIndex = 4;
            this.AddBindableLinkLabel.TabStop = true;
            this.AddBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // ChooseFromListWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._nonFilterPanel);
            this.Controls.Add(this._filterPanel);
            this.Name = "ChooseFromListWizardBody";
            this.Size = new System.Drawing.Size(1245, 686);
            this._filterPanel.ResumeLayout(false);
            this._filterCaptionPanel.ResumeLayout(false);
            this._filterCaptionPanel.PerformLayout();
            this._nonFilterPanel.ResumeLayout(false);
            this._linkLabelPanel.ResumeLayout(false);
            this._linkLabelPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _filterPanel;
        private System.Windows.Forms.Panel _nonFilterPanel;
        private System.Windows.Forms.Panel _linkLabelPanel;
        private System.Windows.Forms.Panel _filterCaptionPanel;
        private System.Windows.Forms.Label _filterTitleLabel;
        private System.Windows.Forms.Button _filterExpansionButton;
        internal Binding.Controls.BindableLinkLabel AddBindableLinkLabel;
        internal Binding.Controls.BindableListView BindableListView;
        internal System.Windows.Forms.Panel FilterBodyPanel;
        internal Binding.Controls.BindableLinkLabel DeleteBindableLinkLabel;
        internal Binding.Controls.BindableLinkLabel EditBindableLinkLabel;
    }
}
