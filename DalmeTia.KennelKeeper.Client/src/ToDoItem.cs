using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Client
{
    public class ToDoItem : UserControl
    {
        public event EventHandler<ShowWizardEventArgs> ShowWizard;
        private IEntity _entity;

        public ToDoItem(IEntityDataStore entityDataStore, IEntity entity)
        {
            InitializeComponent();

            _entity = entity;
            BindableLinkLabelSettings bindableLinkLabelSettings = new BindableLinkLabelSettings(entityDataStore.GetDisplayName(entity));
            // The link is enabled only while no wizard is open. This is computed from
            // WizardController.Wizards, which is also passed as the field's second argument.
            bindableLinkLabelSettings.Enabled = new CalculatedBindableField<bool>(delegate() { return ApplicationController.WizardController.Wizards.Count == 0; }, ApplicationController.WizardController.Wizards);
            bindableLinkLabelSettings.Click += bindableLinkLabelSettings_Click;
            _entityBindableLinkLabel.Bind(bindableLinkLabelSettings);
            _noteBindableLabel.Bind(new BindableLabelSettings(entity.ToDoNote));
        }

        protected void OnShowWizard(ShowWizardEventArgs e)
        {
            Utility.FireEvent(ShowWizard, this, e);
        }

        private void bindableLinkLabelSettings_Click(object sender, EventArgs e)
        {
            OnShowWizard(new ShowWizardEventArgs(delegate() { return new ToDoWizard(_entity); }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this._entityBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this._noteBindableLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._entityBindableLinkLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 20);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this._noteBindableLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 20);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(150, 45);
            this.panel2.TabIndex = 1;
            // 
            // _entityBindableLinkLabel
            // 
            this._entityBindableLinkLabel.AutoSize = true;
            this._entityBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._entityBindableLinkLabel.Location = new System.Drawing.Point(0, 0);
            this._entityBindableLinkLabel.Name = "_entityBindableLinkLabel";
            this._entityBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this._entityBindableLinkLabel.TabIndex = 0;
            ((System.Windows.Forms.Label)this._entityBindableLinkLabel).TabStop = true;
            this._entityBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // _noteBindableLabel
            // 
            this._noteBindableLabel.AutoEllipsis = true;
            this._noteBindableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._noteBindableLabel.Location = new System.Drawing.Point(20, 0);
            this._noteBindableLabel.Name = "_noteBindableLabel";
            this._noteBindableLabel.Size = new System.Drawing.Size(130, 45);
            this._noteBindableLabel.TabIndex = 0;
            this._noteBindableLabel.Text = "bindableLabel1";
            // 
            // ToDoItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ToDoItem";
            this.Size = new System.Drawing.Size(150, 65);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel _entityBindableLinkLabel;
        private System.Windows.Forms.Panel panel2;
        private DalmeTia.KennelKeeper.Binding.Controls.BindableLabel _noteBindableLabel;
    }
}
