/*
 * Runs the category, kennel-information, data-file, start-up, template, front-page and to-do
 * wizards the way the wizard screen does, and checks what each commits by reopening the file. Text
 * is entered either through a step body's text boxes via TypeInto or straight onto the wizard's
 * entity, and both paths feed the checks behind AllowNextOnActiveWizard and
 * CanActiveWizardBeFinished. The data-file test also changes static state beyond the data store:
 * it clears the entity controller and changes the stored default data file, and it restores the
 * stored default in a finally block.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// Dog categories, kennel information, the data-file and start-up wizards, the template, the
    /// front page and to-do items, driven as the wizard screen drives them.
    /// </summary>
    [Collection("DataStore")]
    public class WizardRecordTests : WizardTestBase
    {
        /// <summary>
        /// Types into the text box of the named labeled control of the active step's body.
        /// </summary>
        private void TypeInto(string labeledControlName, string text)
        {
            // Each call builds and shows a fresh body of the active step, then writes into the
            // first TextBox found inside the labeled control.
            Find<TextBox>(Find<Control>(ShowBody(), labeledControlName), null).Text = text;
        }

        /// <summary>
        /// Linear scan of the loaded categories for an exact name match; null when none matches.
        /// </summary>
        private static DogCategory FindCategory(string name)
        {
            foreach (DogCategory category in DataStore.DogCategories.Entities.Values)
            {
                if (category.Name.Value == name)
                {
                    return category;
                }
            }
            return null;
        }

        [Fact]
        public void AddDogCategory_NeedsAUniqueName_SavesNameAndChosenDog_CancelRollsBack()
        {
            Dog rex = null;
            AddDogCategoryWizard wizard = null;
            // The dog and the wizard are made inside the delegate, so both belong to the wizard's
            // new data version.
            Controller.ShowWizard(delegate()
            {
                rex = DataStore.Dogs.CreateEntity();
                rex.RegisteredName.Value = "Rex";
                wizard = new AddDogCategoryWizard();
                return wizard;
            });
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());
            // The name goes through the body's text box and the description straight onto the
            // entity; both take effect once set.
            TypeInto("_NameLabeledBindableTextBox", "Show Dogs");
            wizard.DogCategory.Description.Value = "Shown in 2024";
            Assert.True(Controller.AllowNextOnActiveWizard());
            Controller.NextClicked();

            // "Add a dog", already in the data file, choose it.
            Assert.IsType<DogsInCategoryChildListWizardStep>(Controller.ActiveStep);
            Click(Find<LinkLabel>(ShowBody(), "AddBindableLinkLabel"));
            ChooseExistingDog<DogCategory>(rex);
            // The first Finish closes the nested dog chooser, and the second closes the category
            // wizard.
            Controller.FinishClicked();
            Assert.Same(wizard, Controller.ActiveWizard);
            Controller.FinishClicked();
            Assert.Null(Controller.ActiveWizard);

            WizardTestSupport.Reopen(_file);
            DogCategory saved = FindCategory("Show Dogs");
            Assert.Equal("Shown in 2024", saved.Description.Value);
            Assert.Equal("Rex", Assert.Single(saved.Members.Values).RegisteredName.Value);

            // A second category of the same name is refused; cancelling drops the new one.
            Controller.ShowWizard(delegate() { wizard = new AddDogCategoryWizard(); return wizard; });
            // Set directly to the name already saved: the duplicate blocks both Next and Finish.
            wizard.DogCategory.Name.Value = "Show Dogs";
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());
            // Cancel takes the new category out of the store, and after Reopen only the first
            // category exists.
            Controller.CancelClicked(false);
            Assert.Null(Controller.ActiveWizard);
            Assert.DoesNotContain(wizard.DogCategory, DataStore.DogCategories.Entities.Values);
            WizardTestSupport.Reopen(_file);
            Assert.Single(DataStore.DogCategories.Entities);
        }

        [Fact]
        public void EditAndDeleteDogCategory_NeedASelection_SaveTheRenameAndTheDeletion()
        {
            Dog rex = null;
            Controller.ShowWizard(delegate()
            {
                rex = DataStore.Dogs.CreateEntity();
                rex.RegisteredName.Value = "Rex";
                // Built and related inside the delegate and finished at once, so the category and
                // its one member are committed before the edit.
                AddDogCategoryWizard add = new AddDogCategoryWizard();
                add.DogCategory.Name.Value = "Pups";
                rex.Category.Relate(add.DogCategory.Members);
                return add;
            });
            Controller.FinishClicked();

            WizardTestSupport.Show(() => new ChooseDogCategoryToEditWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChooseDogCategoryWizardStep>().SelectedDogCategory.Value = FindCategory("Pups");
            Controller.NextClicked();
            EditDogCategoryWizard edit = Assert.IsType<EditDogCategoryWizard>(Controller.ActiveWizard);
            // The edit wizard works on the chosen entity itself, not on a copy.
            Assert.Same(FindCategory("Pups"), edit.DogCategory);
            TypeInto("_NameLabeledBindableTextBox", "Puppies");
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.NotNull(FindCategory("Puppies"));

            WizardTestSupport.Show(() => new DeleteDogCategoryWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChooseDogCategoryToDeleteWizardStep>().SelectedDogCategory.Value = FindCategory("Puppies");
            Controller.NextClicked();
            Assert.IsType<DeleteCategoryWizardStep>(Controller.ActiveStep);
            // The delete step shows the name in its own control, named without the edit step's
            // leading underscore.
            Assert.Equal("Puppies", Find<TextBox>(Find<Control>(ShowBody(), "NameLabeledBindableTextBox"), null).Text);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.DogCategories.Entities);
            // Deleting the category leaves its dog in place with no category.
            Assert.Null(Assert.Single(DataStore.Dogs.Entities.Values).Category.Child);
        }

        [Fact]
        public void EditKennelInformation_NeedsAName_SavesIt()
        {
            WizardTestSupport.Show(() => new EditKennelInformationWizard());
            // A new file's kennel information has no name, so Finish is refused until one is
            // typed.
            Assert.False(Controller.CanActiveWizardBeFinished());
            TypeInto("KennelNameLabeledBindableTextBox", "Tester's Kennel");
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Equal("Tester's Kennel", DataStore.KennelInformation.KennelName.Value);
        }

        /// <summary>
        /// As at a first start, with no data loaded: the new file becomes the default data file and
        /// the start-up wizard follows; what it is given is saved. The stored default is put back
        /// afterwards.
        /// </summary>
        [Fact]
        public void DataFileWizard_CreatesANewFile_MakesItTheDefault_ThenRunsStartup()
        {
            // Settings is reached by reflection: its type is looked up by name in the
            // business-logic assembly, and its static Default instance is read.
            Type settingsType = typeof(ApplicationController).Assembly.GetType("DalmeTia.KennelKeeper.BusinessLogic.Properties.Settings");
            object settings = settingsType.GetProperty("Default").GetValue(null, null);
            PropertyInfo defaultDataFile = settingsType.GetProperty("DefaultDataFile");
            // Kept so the finally block can put it back, since the wizard overwrites the stored
            // default.
            object storedDefault = defaultDataFile.GetValue(settings, null);
            string folder = Path.GetDirectoryName(_file);
            string existing = Path.Combine(folder, "old.kkp");
            string created = Path.Combine(folder, "new.kkp");
            // An empty file at this path makes it an existing file, which the create step refuses.
            File.WriteAllText(existing, string.Empty);
            // Clearing the static entity controller leaves no data loaded, as at a first start.
            typeof(DataController).GetField("_entityController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            try
            {
                DataFileWizard wizard = WizardTestSupport.Show(() => new DataFileWizard());
                Assert.False(wizard.AllowCancel);
                CreateOrOpenDataFileWizardStep choice = WizardTestSupport.Step<CreateOrOpenDataFileWizardStep>();
                choice.SelectedOption = choice.CreateDataFileOption;
                Controller.NextClicked();

                TypeInto("FileLabeledBindableTextBox", existing);
                Assert.False(Controller.AllowNextOnActiveWizard());
                // A path that does not exist yet is accepted for Next, but Finish stays refused on
                // this step.
                TypeInto("FileLabeledBindableTextBox", created);
                Assert.True(Controller.AllowNextOnActiveWizard());
                Assert.False(Controller.CanActiveWizardBeFinished());
                // This Next creates the file, stores it as the default and hands over to the
                // start-up wizard.
                Controller.NextClicked();

                Assert.True(File.Exists(created));
                Assert.Equal(created, defaultDataFile.GetValue(settings, null));
                Assert.IsType<StartupWizard>(Controller.ActiveWizard);
                Controller.NextClicked();
                // The kennel name is set straight on the store between the start-up wizard's first
                // two Next presses.
                DataStore.KennelInformation.KennelName.Value = "New Kennel";
                Controller.NextClicked();
                Assert.IsType<ChooseTemplateWizardStep>(Controller.ActiveStep);
                Controller.FinishClicked();
                Assert.Null(Controller.ActiveWizard);

                WizardTestSupport.Reopen(created);
                Assert.Equal("New Kennel", DataStore.KennelInformation.KennelName.Value);
            }
            finally
            {
                // Runs even when an assertion fails, so the stored default and its saved form
                // return to their earlier value.
                defaultDataFile.SetValue(settings, storedDefault, null);
                settingsType.GetMethod("Save").Invoke(settings, null);
            }
        }

        [Fact]
        public void ChooseTemplate_NeedsASelection_SavesTheSelectedTemplate()
        {
            DataController.EntityController.BeginNewVersion();
            // A template row with only a class name, committed before the chooser opens.
            DataStore.Templates.CreateEntity().ClassName.Value = "Test.Template";
            DataController.EntityController.CommitCurrentVersion();

            WizardTestSupport.Show(() => new ChooseTemplateWizard());
            // No template is selected at first, so the step is invalid.
            Assert.False(Controller.ActiveStep.IsValid.Value);
            ListView list = Find<ListView>(ShowBody(), null);
            // The rows are sorted as when the list's window is made (the test host swallows errors
            // there): loaded templates by their names, a missing plug-in by its class name.
            list.Sort();
            Assert.Equal(new[] { "Categorized", "Menu-Based Categorization", "Multiple Dogs Per Page", "Simple", "Test.Template" },
                list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
            // FindItemWithText matches by text prefix; DoEvents lets the selection change reach
            // the step so that IsValid turns true.
            list.FindItemWithText("Test.Template").Selected = true;
            Application.DoEvents();
            Assert.True(Controller.ActiveStep.IsValid.Value);
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Equal("Test.Template", DataStore.WebSiteSettings.SelectedTemplate.Child.ClassName.Value);
        }

        [Fact]
        public void FrontPage_StyleAndText_AreSaved()
        {
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            ComboBox style = Find<ComboBox>(ShowBody(), null);
            // FindStringExact gives the index of the item whose text matches in full, ignoring
            // case.
            style.SelectedIndex = style.FindStringExact("Single Picture");
            // With the single-picture style and no picture chosen, Next leads to
            // FrontPagePictureNotSetWizardStep, and the following Next opens the nested HTML
            // editor.
            Controller.NextClicked();
            Assert.IsType<FrontPagePictureNotSetWizardStep>(Controller.ActiveStep);
            Controller.NextClicked();
            // ActiveLeaf, not ActiveWizard, because the editor is a wizard nested inside the style
            // wizard.
            Assert.IsType<HtmlEditorWizard<WebSiteSettings>>(Controller.ActiveLeaf);
            Find<TextBox>(Find<Control>(ShowBody(), "BindableHtmlEditor"), null).Text = "<P>Welcome</P>";
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Equal(WebSiteSettings.FrontPageStyle.SinglePicture, DataStore.WebSiteSettings.FrontPageStyleSetting.Value);
            Assert.Equal("<P>Welcome</P>", DataStore.WebSiteSettings.FrontPageHtml.Value);
        }

        [Fact]
        public void ToDo_FinishTakesTheDogOffTheList()
        {
            DataController.EntityController.BeginNewVersion();
            Dog bella = DataStore.Dogs.CreateEntity();
            bella.RegisteredName.Value = "Bella";
            // A set time stamp and note put the dog on the to-do list.
            bella.ToDoTimeStamp.Value = DateTime.Now;
            bella.ToDoNote.Value = "Add the breeder";
            DataController.EntityController.CommitCurrentVersion();

            WizardTestSupport.Show(() => new ToDoWizard(bella));
            Assert.IsType<ToDoConfirmDeletionWizardStep>(Controller.ActiveStep);
            ShowBody();
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Dog saved = Assert.Single(DataStore.Dogs.Entities.Values);
            // Finish clears the time stamp to null and the note to an empty string, not to null.
            Assert.Null(saved.ToDoTimeStamp.Value);
            Assert.Equal(string.Empty, saved.ToDoNote.Value);
        }
    }
}
