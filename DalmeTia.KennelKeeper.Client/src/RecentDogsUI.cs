/*
 * Shows a panel of up to five dog links drawn from DataStore.Dogs and keeps it current. The
 * constructor hooks the name fields, LastAccessed and Deleted event of each existing dog, plus the
 * collection's add and remove events. Every one of those handlers ends in UpdateList, which throws
 * away all link panels and rebuilds them. Clicking a link looks the dog up again by its Id and
 * raises ShowWizard with a factory for an edit wizard. The Disposed handler undoes the store
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Client
{
    public class RecentDogsUI : UserControl
    {
        /// <summary>
        /// Cut-off used by UpdateList: when there are more dogs than this, only the most recently
        /// accessed ones are kept.
        /// </summary>
        private const int RecentDogMaxCount = 5;

        public event EventHandler<ShowWizardEventArgs> ShowWizard;

        public RecentDogsUI()
        {
            InitializeComponent();

            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                Subscribe(dog);
            }
            // The collection events are hooked after the existing dogs are subscribed, so dogs
            // added later get their per-dog handlers through Dogs_ItemAdded.
            DataStore.Dogs.Entities.ItemAdded += Dogs_ItemAdded;
            DataStore.Dogs.Entities.ItemRemoved += Dogs_ItemRemoved;
            Disposed += RecentDogsUI_Disposed;

            UpdateList();
        }

        protected void OnShowWizard(ShowWizardEventArgs e)
        {
            Utility.FireEvent(ShowWizard, this, e);
        }

        private void Subscribe(Dog dog)
        {
            dog.Prefix.ValueChanged += Dog_ValueChanged;
            dog.RegisteredName.ValueChanged += Dog_ValueChanged;
            dog.Suffix.ValueChanged += Dog_ValueChanged;
            dog.LastAccessed.ValueChanged += Dog_ValueChanged;
            dog.Deleted += Dog_CurrentDeleted;
        }

        private void Unsubscribe(Dog dog)
        {
            dog.Prefix.ValueChanged -= Dog_ValueChanged;
            dog.RegisteredName.ValueChanged -= Dog_ValueChanged;
            dog.Suffix.ValueChanged -= Dog_ValueChanged;
            dog.LastAccessed.ValueChanged -= Dog_ValueChanged;
            dog.Deleted -= Dog_CurrentDeleted;
        }

        /// <summary>
        /// The store outlives this control, so without removing these handlers its events would
        /// keep calling UpdateList on a disposed control.
        /// </summary>
        void RecentDogsUI_Disposed(object sender, EventArgs e)
        {
            DataStore.Dogs.Entities.ItemAdded -= Dogs_ItemAdded;
            DataStore.Dogs.Entities.ItemRemoved -= Dogs_ItemRemoved;

            foreach (var dog in DataStore.Dogs.Entities.Values)
            {
                Unsubscribe(dog);
            }
        }

        private void Dog_ValueChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void Dogs_ItemAdded(object sender, AddItemEventArgs<Guid, Dog> e)
        {
            Subscribe(e.Item.Value);
            UpdateList();
        }

        private void Dogs_ItemRemoved(object sender, RemoveItemEventArgs<Guid, Dog> e)
        {
            Unsubscribe(e.Item.Value);
            UpdateList();
        }

        /// <summary>
        /// sender is the deleted dog; its handlers are removed so later changes to it no longer
        /// rebuild the list.
        /// </summary>
        private void Dog_CurrentDeleted(object sender, EventArgs e)
        {
            Unsubscribe((Dog)sender);
            UpdateList();
        }

        private void UpdateList()
        {
            // The list is rebuilt from scratch on every change, so the old panels and labels are
            // disposed first.
            UIUtilities.DisposeAndClearControls(_linksFlowLayoutPanel.Controls);

            List<Dog> recentDogs = new List<Dog>(DataStore.Dogs.Entities.Values);
            // Example: with 8 dogs, the recency sort orders them newest first and RemoveRange(5,
            // 3) keeps the first five. With 3 dogs the recency sort is skipped and all three are
            // shown.
            if (recentDogs.Count > RecentDogMaxCount)
            {
                recentDogs.Sort(delegate(Dog x, Dog y)
                {
                    return -(DateTime.Compare(x.LastAccessed.Value.Value, y.LastAccessed.Value.Value));
                });
                recentDogs.RemoveRange(RecentDogMaxCount, recentDogs.Count - RecentDogMaxCount);
            }
            // The kept dogs are shown alphabetically by registered name, not by recency.
            recentDogs.Sort(delegate(Dog x, Dog y)
            {
                return string.Compare(x.RegisteredName.Value, y.RegisteredName.Value);
            });

            foreach (Dog recentDog in recentDogs)
            {
                LinkLabel label = new LinkLabel();
                label.AutoSize = true;
                label.Text = recentDog.GetDisplayName();
                // The Id is stored rather than the Dog, and Dog_Click looks the dog up in the
                // store by this Id.
                label.Tag = recentDog.Id;
                label.Click += Dog_Click;

                Panel panel = new Panel();
                panel.AutoSize = true;
                panel.Padding = new Padding(5);
                panel.Controls.Add(label);

                _linksFlowLayoutPanel.Controls.Add(panel);
            }
        }

        private void Dog_Click(object sender, EventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            Dog dog = DataStore.Dogs.Entities[(Guid)label.Tag];
            // The wizard is passed as a factory delegate, so the EditDogWizard is only built when
            // a ShowWizard handler invokes it.
            OnShowWizard(new ShowWizardEventArgs(delegate() { return new EditDogWizard(dog); }));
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
            this._titlePanel = new System.Windows.Forms.Panel();
            this._titleLabel = new System.Windows.Forms.Label();
            this._linksFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _titlePanel
            // 
            this._titlePanel.Controls.Add(this._titleLabel);
            this._titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._titlePanel.Location = new System.Drawing.Point(0, 0);
            this._titlePanel.Name = "_titlePanel";
            this._titlePanel.Size = new System.Drawing.Size(150, 29);
            this._titlePanel.TabIndex = 0;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.Location = new System.Drawing.Point(9, 5);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(101, 17);
            this._titleLabel.TabIndex = 0;
            this._titleLabel.Text = "Recent Dogs";
            // 
            // _linksFlowLayoutPanel
            // 
            this._linksFlowLayoutPanel.AutoScroll = true;
            this._linksFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._linksFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._linksFlowLayoutPanel.Location = new System.Drawing.Point(0, 29);
            this._linksFlowLayoutPanel.Name = "_linksFlowLayoutPanel";
            this._linksFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this._linksFlowLayoutPanel.Size = new System.Drawing.Size(150, 184);
            this._linksFlowLayoutPanel.TabIndex = 1;
            this._linksFlowLayoutPanel.WrapContents = false;
            // 
            // RecentDogsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._linksFlowLayoutPanel);
            this.Controls.Add(this._titlePanel);
            this.Name = "RecentDogsUI";
            this.Size = new System.Drawing.Size(150, 213);
            this._titlePanel.ResumeLayout(false);
            this._titlePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel _titlePanel;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.FlowLayoutPanel _linksFlowLayoutPanel;
    }
}
