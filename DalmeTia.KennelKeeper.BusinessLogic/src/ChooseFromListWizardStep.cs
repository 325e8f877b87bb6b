/*
 * Base for wizard steps where the user picks an item from a filterable list view, with optional
 * add, edit and delete links. Subclasses supply the list settings and the filter panel, and
 * GetWizardBody wires them and three link labels into a ChooseFromListWizardBody. Each link click
 * records which link was used in ClickType before calling an overridable hook. Validity is
 * recalculated from the list's selected items, and double-clicking a selection acts like pressing
 * Next.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class ChooseFromListWizardStep : WizardStep
	{
		private List<Tip> _tips;
		private CalculatedBindableField<bool> _isValid;
		private ChooseFromListClickType _clickType;

		protected ChooseFromListWizardStep (params Tip[] tips)
		{
			_tips = new List<Tip>(tips);
		}

		public override WizardBody GetWizardBody()
		{
			// The edit and delete links stay hidden unless a subclass overrides the Hide
			// properties; the add link shows by default.
			ChooseFromListWizardBody wizardBody = new ChooseFromListWizardBody(this.GetListFilterBody(), HideAddLinkLabel, HideEditLinkLabel, HideDeleteLinkLabel);
			BindableLinkLabelSettings addLinkLabelSettings = new BindableLinkLabelSettings(AddLinkLabelTextBindableField);
			addLinkLabelSettings.Click += _addLinkLabelSettings_Click;

			BindableLinkLabelSettings editLinkLabelSettings = new BindableLinkLabelSettings(EditLinkLabelTextBindableField);
			editLinkLabelSettings.Enabled = EditLinkLableEnabled;
			editLinkLabelSettings.Click += _editLinkLabelSettings_Click;
			
			BindableLinkLabelSettings deleteLinkLabelSettings = new BindableLinkLabelSettings(DeleteLinkLabelTextBindableField);
			deleteLinkLabelSettings.Enabled = DeleteLinkLableEnabled;
			deleteLinkLabelSettings.Click += _deleteLinkLabelSettings_Click;

			wizardBody.BindableListView.Bind(this.BindableListViewSettings);
			wizardBody.AddBindableLinkLabel.Bind(addLinkLabelSettings);
			wizardBody.EditBindableLinkLabel.Bind(editLinkLabelSettings);
			wizardBody.DeleteBindableLinkLabel.Bind(deleteLinkLabelSettings);

			this.BindableListViewSettings.DoubleClick += new EventHandler(BindableListViewSettings_DoubleClick);
			return wizardBody;
		}

		public ChooseFromListClickType ClickType
		{
			get { return _clickType; }
		}

		protected abstract BindableListViewSettings BindableListViewSettings { get; }
		protected abstract ListFilterBody GetListFilterBody ();

		protected virtual IBindableField<string> AddLinkLabelTextBindableField
		{
			get
			{
				return new BindableField<string>("");
			}
		}

		protected virtual IBindableField<string> EditLinkLabelTextBindableField
		{
			get
			{
				return new BindableField<string>("");
			}
		}

		protected virtual IBindableField<string> DeleteLinkLabelTextBindableField
		{
			get
			{
				return new BindableField<string>("");
			}
		}

		protected virtual bool HideAddLinkLabel
		{
			get
			{
				return false;
			}
		}

		protected virtual bool HideEditLinkLabel
		{
			get
			{
				return true;
			}
		}

		protected virtual bool HideDeleteLinkLabel
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Null by default; a subclass that shows the edit link can supply a field that controls
		/// whether it is enabled.
		/// </summary>
		protected virtual IBindableField<bool> EditLinkLableEnabled
		{
			get
			{
				return null;
			}
		}

		protected virtual IBindableField<bool> DeleteLinkLableEnabled
		{
			get
			{
				return null;
			}
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				// Built once and cached; passing SelectedItems as a dependency makes the value
				// recalculate whenever the selection changes.
				if (_isValid == null)
				{
					_isValid = new CalculatedBindableField<bool>(
						new GetCalculatedBindableFieldValue<bool>(
							delegate()
							{
								// Valid when no selection is required or exactly one item is
								// selected, so zero or two selected items make the step invalid.
								return !this.RequiresSelection || this.BindableListViewSettings.SelectedItems.Count == 1;
							}
						),
						this.BindableListViewSettings.SelectedItems
					);
				}
				return _isValid;
			}
		}

		public override List<Tip> Tips
		{
			get { return _tips; }
		}

		private void _addLinkLabelSettings_Click(object sender, EventArgs e)
		{
			// Empties the selection before recording the Add click, so while RequiresSelection is
			// true the step is invalid afterward.
			while (this.BindableListViewSettings.SelectedItems.Count > 0)
			{
				this.BindableListViewSettings.SelectedItems.RemoveAt(0);
			}
			_clickType = ChooseFromListClickType.Add;
			this.AddClicked();
		}

		private void _editLinkLabelSettings_Click(object sender, EventArgs e)
		{
			_clickType = ChooseFromListClickType.Edit;
			this.EditClicked();
		}

		private void _deleteLinkLabelSettings_Click(object sender, EventArgs e)
		{
			_clickType = ChooseFromListClickType.Delete;
			this.DeleteClicked();
		}

		private void BindableListViewSettings_DoubleClick(object sender, EventArgs e)
		{
			// A double-click with nothing selected is ignored; otherwise it takes the same path as
			// Next.
			if (BindableListViewSettings.SelectedItems.Count > 0)
			{
				this.OnVirtualNextClick();
			}
		}

		/// <summary>
		/// Defaults to the Details view, so the tip text tells the user to click the row containing
		/// the item.
		/// </summary>
		public static Tip CreateChooseItemFromListTip(string item, bool startsWithVowel, bool supportsFiltering)
		{
			return CreateChooseItemFromListTip(item, startsWithVowel, supportsFiltering, System.Windows.Forms.View.Details);
		}

		public static Tip CreateChooseItemFromListTip(string item, bool startsWithVowel, bool supportsFiltering, System.Windows.Forms.View view)
		{
			string title = String.Format(System.Globalization.CultureInfo.InvariantCulture, "How do I choose a{0} {1}?", (startsWithVowel ? "n" : ""), item);

			// The LargeIcon view drops "row containing ", so the text then says to click the item
			// itself.
			string b = String.Format(
				System.Globalization.CultureInfo.InvariantCulture,
				"To choose a{0} {1}, click on the {2}the desired {1} in the list to highlight it, then press Next.",
				(startsWithVowel ? "n" : ""),
				item,
				view == System.Windows.Forms.View.LargeIcon ? "" : "row containing "
			);

			return new Tip(title, b + (supportsFiltering ? " If the list is long, you can filter it by clicking on the plus sign in the filter area and entering any desired filter criteria. The list will be filtered immediately as data is entered." : ""));
		}

		/// <summary>
		/// By default Add switches to the replacement wizard, while Edit and Delete go to a new
		/// wizard; subclasses override these hooks to change the destination.
		/// </summary>
		protected virtual void AddClicked()
		{
			this.OnGoToReplacementWizard();
		}

		protected virtual void EditClicked()
		{
			this.OnGoToNewWizard();
		}

		protected virtual void DeleteClicked()
		{
			this.OnGoToNewWizard();
		}

		/// <summary>
		/// Subclasses return false to let the step be valid with nothing selected.
		/// </summary>
		protected virtual bool RequiresSelection
		{
			get 
			{
				return true;
			}
		}
	}
}
