/*
 * Builds the client's main screen by filling the four panels of a MainBody: a task list in the
 * center, recent dogs at upper left, tips at lower left and a to-do list at right. The task list
 * is made of category bodies, and each task item pairs a caption with the wizard type it opens.
 * Wizard requests from the category bodies, the recent dogs panel and the to-do panel are all
 * raised again from the manager's own ShowWizard event. A single subscriber on the manager
 * therefore hears every request from those controls.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Client
{
	/// <summary>
	/// Event data for a wizard request; the ConstructWizard given at construction has no setter, so
	/// every handler sees the same value.
	/// </summary>
	public class ShowWizardEventArgs : EventArgs
	{
		private ConstructWizard _constructWizard;

		public ShowWizardEventArgs(ConstructWizard constructWizard)
			: base()
		{
			_constructWizard = constructWizard;
		}

		public ConstructWizard ConstructWizard
		{
			get { return _constructWizard; }
		}

	}

	public class MainScreenManager
	{
		/// <summary>
		/// Raised with the args object received from a child control, unchanged; the sender is this
		/// manager, not the control that asked.
		/// </summary>
		public event EventHandler<ShowWizardEventArgs> ShowWizard;
		MainBody _mainBody;

		/// <summary>
		/// Nothing is added to the MainBody's panels until Show is called.
		/// </summary>
		public MainScreenManager(MainBody mainBody)
		{
			_mainBody = mainBody;
		}

		/// <summary>
		/// Creates every control anew and appends it to the panels without clearing them, so
		/// calling Show twice leaves two sets in each panel.
		/// </summary>
		public void Show()
		{
			TaskListUI taskListUI = new TaskListUI();

			TaskListCategoryBody body;
			// The list is handed to the category body, so each later category starts a new list
			// instead of clearing this one.
			List<ITaskListItem> taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Add a new dog", typeof(AddDogWizard)));
			taskItems.Add(new TaskListItem("Edit a dog", typeof(ChooseDogToEditWizard)));
			taskItems.Add(new TaskListItem("Delete a dog", typeof(DeleteDogWizard)));
			body = new TaskListCategoryBody("Dogs", taskItems);
			// Every category body is wired to the same forwarding handler before it is added, so
			// its requests reach the manager's ShowWizard.
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Add a new person", typeof(AddPersonWizard)));
            taskItems.Add(new TaskListItem("Edit a person", typeof(ChoosePersonToEditWizard)));
			taskItems.Add(new TaskListItem("Delete a person", typeof(DeletePersonWizard)));
			body = new TaskListCategoryBody("People", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			// The first Website entry is an UpdateWebsiteTaskListItem; every other entry in this
			// method is a plain TaskListItem.
			taskItems.Add(new UpdateWebsiteTaskListItem("Update the website", typeof(UpdateWebsiteSetupWizard)));
			taskItems.Add(new TaskListItem("Change the website template", typeof(ChooseTemplateWizard)));
			taskItems.Add(new TaskListItem("Edit website style/layout", typeof(WebsiteStyleLayoutWizard)));
			taskItems.Add(new TaskListItem("Configure upload settings", typeof(UploadSettingsWizard)));
			body = new TaskListCategoryBody("Website", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Add a picture", typeof(AddPictureWizard)));
			taskItems.Add(new TaskListItem("Delete a picture", typeof(DeletePictureWizard)));
			body = new TaskListCategoryBody("Pictures", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Edit kennel information", typeof(EditKennelInformationWizard)));
			body = new TaskListCategoryBody("Kennel", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Add a new news entry", typeof(JournalWizard)));
            taskItems.Add(new TaskListItem("Edit a news entry", typeof(ChooseJournalToEditWizard)));
			taskItems.Add(new TaskListItem("Delete a news entry", typeof(DeleteJournalEntryWizard)));
			body = new TaskListCategoryBody("News", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);

			taskItems = new List<ITaskListItem>();
			taskItems.Add(new TaskListItem("Add a new category", typeof(AddDogCategoryWizard)));
			taskItems.Add(new TaskListItem("Edit a category", typeof(ChooseDogCategoryToEditWizard)));
			taskItems.Add(new TaskListItem("Delete a category", typeof(DeleteDogCategoryWizard)));
			body = new TaskListCategoryBody("Dog Categories", taskItems);
			body.ShowWizard += new EventHandler<ShowWizardEventArgs>(TaskListCategoryBody_ShowWizard);
			taskListUI.TaskListPanel.Controls.Add(body);


			taskListUI.Dock = System.Windows.Forms.DockStyle.Fill;
			_mainBody.CenterPanel.Controls.Add(taskListUI);


			RecentDogsUI rDogsUI = new RecentDogsUI();
			rDogsUI.Dock = System.Windows.Forms.DockStyle.Fill;
			rDogsUI.ShowWizard += new EventHandler<ShowWizardEventArgs>(RecentDogsUI_ShowWizard);
			_mainBody.UpperLeftPanel.Controls.Add(rDogsUI);

			// The tips panel gets the wizard controller directly and is not wired to ShowWizard,
			// so its requests do not pass through this manager.
			TipsUI tipsUI = new TipsUI(ApplicationController.WizardController);
			tipsUI.Dock = System.Windows.Forms.DockStyle.Fill;
			_mainBody.LowerLeftPanel.Controls.Add(tipsUI);

			ToDoUI toDoUI = new ToDoUI();
			toDoUI.Dock = System.Windows.Forms.DockStyle.Fill;
			toDoUI.ShowWizard += new EventHandler<ShowWizardEventArgs>(ToDoUI_ShowWizard);
			_mainBody.RightPanel.Controls.Add(toDoUI);
		}

		/// <summary>
		/// Single place where forwarded requests are raised; the three handlers below differ only
		/// in which control they are attached to.
		/// </summary>
		protected void OnShowWizard(ShowWizardEventArgs e)
		{
			Utility.FireEvent<ShowWizardEventArgs>(ShowWizard, this, e);
		}

		void TaskListCategoryBody_ShowWizard(object sender, ShowWizardEventArgs e)
		{
			OnShowWizard(e);
		}

		void RecentDogsUI_ShowWizard(object sender, ShowWizardEventArgs e)
		{
			OnShowWizard(e);
		}

		void ToDoUI_ShowWizard(object sender, ShowWizardEventArgs e)
		{
			OnShowWizard(e);
		}
	}
}
