/*
 * Runs the person, picture and news wizards through WizardController the way the wizard screen
 * does. Values are set on the wizard's entities or typed into the controls of step bodies that
 * ShowBody puts on forms, and Next, Finish and Cancel are pressed in the order a user would. A
 * nested wizard opened from a step's link label or menu must be finished before control returns to
 * the outer wizard. Each result is then checked against data read back from disk after Reopen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// People, pictures and news entries through the task-list wizards, driven the way the wizard
    /// screen drives them (bodies shown where a step is filled through its controls).
    /// </summary>
    [Collection("DataStore")]
    public class WizardPeopleTests : WizardTestBase
    {
        /// <summary>
        /// Linear scan of the loaded people for an exact display-name match; null when none
        /// matches.
        /// </summary>
        private static Person FindPerson(string displayName)
        {
            foreach (Person person in DataStore.People.Entities.Values)
            {
                if (person.DisplayName.Value == displayName)
                {
                    return person;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes no data version of its own, so it is only called inside ShowWizard delegates,
        /// which run within the wizard's new version.
        /// </summary>
        private static Dog NewDog(string name)
        {
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            dog.Gender.Value = Dog.DogGender.Male;
            return dog;
        }

        /// <summary>
        /// Checks that Next is allowed before each press, so a step that would block the user fails
        /// the test at that step instead of being passed over.
        /// </summary>
        private static void Next(int times)
        {
            for (int i = 0; i < times; i++)
            {
                Assert.True(Controller.AllowNextOnActiveWizard());
                Controller.NextClicked();
            }
        }

        [Fact]
        public void AddPerson_NeedsName_SavesEveryStepWithNewOwnedAndChosenBredDog()
        {
            AddPersonWizard wizard = WizardTestSupport.Show(() => new AddPersonWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            // A name of only spaces counts as no name: neither Next nor Finish is allowed.
            wizard.Person.DisplayName.Value = "   ";
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());
            wizard.Person.DisplayName.Value = "Ann Lee";
            Next(1);
            wizard.Person.City.Value = "Oslo";
            // From the name step, one Next and then two more reach the miscellaneous step.
            Next(2);
            Assert.IsType<PersonMiscWizardStep>(Controller.ActiveStep);
            ShowBody();
            wizard.Person.Category.Value = "Vet";

            // Owned dogs: "Add a dog", not yet in the data file, enter it.
            Next(1);
            Assert.Equal("Enter dogs owned by Ann Lee", Controller.ActiveStep.Title);
            Click(Find<LinkLabel>(ShowBody(), "AddBindableLinkLabel"));
            Assert.IsType<SelectOwnedDogWizard>(Controller.ActiveWizard);
            // Next on the question step without changing its answer goes on to entering a new dog,
            // in an AddRelatedDogWizard.
            Controller.NextClicked();
            Dog rex = ((AddRelatedDogWizard)Controller.ActiveWizard).Dog;
            rex.RegisteredName.Value = "Rex";
            rex.Gender.Value = Dog.DogGender.Male;
            Controller.FinishClicked();
            // Finishing the nested wizard returns control to the person wizard, with the new dog
            // already in the owned list.
            Assert.Same(wizard, Controller.ActiveWizard);
            Assert.Contains(rex, wizard.Person.OwnedDogs.Values);

            // Bred dogs: "Add a dog", already in the data file, choose it.
            Next(1);
            Click(Find<LinkLabel>(ShowBody(), "AddBindableLinkLabel"));
            ChooseExistingDog<Person>(rex);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            Assert.Contains(rex, wizard.Person.BredDogs.Values);

            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            Assert.Null(Controller.ActiveWizard);

            WizardTestSupport.Reopen(_file);
            Person ann = FindPerson("Ann Lee");
            Assert.Equal("Oslo", ann.City.Value);
            Assert.Equal("Vet", ann.Category.Value);
            // Both sides of each relation are checked: the person's OwnedDogs and BredDogs, and
            // the dog's Owners and Breeders, hold each other.
            Dog saved = Assert.Single(ann.OwnedDogs.Values);
            Assert.Equal("Rex", saved.RegisteredName.Value);
            Assert.Same(saved, Assert.Single(ann.BredDogs.Values));
            Assert.Same(ann, Assert.Single(saved.Owners.Values));
            Assert.Same(ann, Assert.Single(saved.Breeders.Values));
        }

        /// <summary>
        /// Dogs the person already owned (bred) when the wizard opened stay in the owned (bred)
        /// list: selecting one disables "Remove selected dog", selecting another enables it.
        /// </summary>
        [Fact]
        public void AddPerson_DogsAlreadyInAListCannotBeRemovedFromIt()
        {
            Dog owned = null, bred = null, other = null;
            // ShowWizard is called directly so the dogs and relations are made inside the wizard's
            // data version, with the wizard's constructor between the two sets of Relate calls.
            Controller.ShowWizard(delegate()
            {
                Person person = DataStore.People.CreateEntity();
                person.DisplayName.Value = "Bo";
                owned = NewDog("Owned");
                bred = NewDog("Bred");
                other = NewDog("Other");
                person.OwnedDogs.Relate(owned.Owners);
                person.BredDogs.Relate(bred.Breeders);
                // Relations made before this constructor call are the ones expected to be locked;
                // those made after it, for Other, stay removable.
                AddPersonWizard wizard = new AddPersonWizard(person);
                person.OwnedDogs.Relate(other.Owners);
                person.BredDogs.Relate(other.Breeders);
                return wizard;
            });
            // Four Next presses lead from the name step to the owned-dog list.
            Next(4);
            Assert.IsType<OwnedDogChildListWizardStep>(Controller.ActiveStep);
            Assert.False(RemoveEnabledWith(owned));
            Assert.True(RemoveEnabledWith(other));
            Next(1);
            Assert.IsType<BredDogChildListWizardStep>(Controller.ActiveStep);
            Assert.False(RemoveEnabledWith(bred));
            Assert.True(RemoveEnabledWith(other));
        }

        /// <summary>
        /// Selects, in the step's first list view, only the row whose bound value is the given dog,
        /// then reports whether the remove link is enabled for that selection.
        /// </summary>
        private bool RemoveEnabledWith(Dog dog)
        {
            WizardBody body = ShowBody();
            ListView list = Find<ListView>(body, null);
            foreach (ListViewItem item in list.Items)
            {
                // Each row's Tag must be a BindableListViewItem; setting Selected to false on
                // every other row leaves the dog as the only selection.
                item.Selected = ((BindableListViewItem)item.Tag).Value.Equals(dog);
            }
            // Lets the pending selection-change messages run, so the link's Enabled state matches
            // the new selection before it is read.
            Application.DoEvents();
            return Find<LinkLabel>(body, "RemoveBindableLinkLabel").Enabled;
        }

        [Fact]
        public void EditAndDeletePerson_NeedASelection_SaveTheNewNameAndTheDeletion()
        {
            // A name alone is enough for Finish on the first step.
            WizardTestSupport.Show(() => new AddPersonWizard()).Person.DisplayName.Value = "Cy";
            Controller.FinishClicked();

            WizardTestSupport.Show(() => new ChoosePersonToEditWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChoosePersonWizardStep>().SelectedPerson.Value = FindPerson("Cy");
            // Next on the chooser replaces it with an EditPersonWizard for the chosen person.
            Controller.NextClicked();
            EditPersonWizard edit = Assert.IsType<EditPersonWizard>(Controller.ActiveWizard);
            edit.Person.DisplayName.Value = "Cy Young";
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.NotNull(FindPerson("Cy Young"));

            WizardTestSupport.Show(() => new DeletePersonWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChoosePersonToDeleteWizardStep>().SelectedPerson.Value = FindPerson("Cy Young");
            Next(1);
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.People.Entities);
        }

        [Fact]
        public void CancelAddPerson_RollsTheNewPersonBack()
        {
            WizardTestSupport.Show(() => new AddPersonWizard()).Person.DisplayName.Value = "Dee";
            Assert.NotNull(FindPerson("Dee"));
            // Cancel removes the uncommitted person from the store at once, and none of it reaches
            // the file.
            Controller.CancelClicked(true);
            Assert.Null(Controller.ActiveWizard);
            Assert.Null(FindPerson("Dee"));
            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.People.Entities);
        }

        [Fact]
        public void AddAndDeletePicture_NeedFileAndSelection_SaveAndRemoveThePicture()
        {
            // The image is written in the test's temp folder, so DeleteDataFile removes it along
            // with the data file.
            string image = Path.Combine(Path.GetDirectoryName(_file), "puppy.jpg");
            // The using block disposes the bitmap once the JPEG is saved, before the wizard reads
            // the file.
            using (Bitmap bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(image, ImageFormat.Jpeg);
            }

            WizardTestSupport.Show(() => new AddPictureWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            // FileSelected is called directly, with no file dialog shown.
            WizardTestSupport.Step<ChoosePictureFileWizardStep>().FileSelected(image);
            Next(1);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Picture picture = Assert.Single(DataStore.Pictures.Entities.Values);
            Assert.Equal("puppy.jpg", picture.OriginalFileName.Value);
            Assert.Equal(File.ReadAllBytes(image), picture.OriginalFileData.Value);

            WizardTestSupport.Show(() => new DeletePictureWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            // With nothing selected, neither Next nor Finish is allowed.
            Assert.False(Controller.CanActiveWizardBeFinished());
            WizardTestSupport.Step<ChoosePictureToDeleteWizardStep>().SelectedPicture.Value = picture;
            Next(1);
            Assert.Same(picture, WizardTestSupport.Step<ConfirmPictureDeletionWizardStep>().PictureToBeDeleted);
            // The confirming body loads the picture into its picture box.
            Assert.NotNull(Find<PictureBox>(ShowBody(), "PictureBindablePictureBox").Image);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.Pictures.Entities);
        }

        /// <summary>
        /// The text is typed in the HTML editor; "Dog..." in its link menu links the selected
        /// words to the chosen dog's page.
        /// </summary>
        [Fact]
        public void AddEditDeleteNews_TextAndDogLinkThroughTheEditor()
        {
            // Captured by the delegate, which creates the dog inside the journal wizard's data
            // version.
            Dog rex = null;
            Controller.ShowWizard(delegate()
            {
                rex = NewDog("Rex");
                return new JournalWizard();
            });
            WizardBody body = ShowBody();
            // The subject's TextBox sits inside its labeled control, so the search runs in two
            // levels.
            Find<TextBox>(Find<Control>(body, "JournalSubjectLabeledBindableTextBox"), null).Text = "Litter";
            TextBox editor = Find<TextBox>(Find<Control>(body, "BindableHtmlEditor"), null);
            editor.Text = "<P>Pups by Rex</P>";
            // Selects the dog's name: in "<P>Pups by Rex</P>", index 11 is the R and a length of 3
            // covers "Rex".
            editor.Select(11, 3);
            ToolStripDropDownButton links = (ToolStripDropDownButton)Find<ToolStrip>(body, "toolStrip1").Items["linkToolStripButton"];
            // The Dog item of the editor toolbar's link drop-down opens a nested dog-choosing
            // wizard.
            links.DropDownItems["dogToolStripMenuItem"].PerformClick();
            Assert.IsType<SelectDogForLinkWizard<Journal>>(Controller.ActiveWizard);
            ChooseExistingDog<Journal>(rex);
            // Finishing the nested wizard returns to the text step with the selection linked.
            Controller.FinishClicked();
            Assert.IsType<JournalTextWizardStep>(Controller.ActiveStep);
            Next(1);
            Assert.IsType<JournalPictureChildListWizardStep>(Controller.ActiveStep);
            ShowBody();
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Journal journal = Assert.Single(DataStore.Journal.Entities.Values);
            Assert.Equal("Litter", journal.JournalSubject.Value);
            // The saved link is relative, the dog's Id followed by ".html", and wraps exactly the
            // three selected characters.
            Assert.Equal("<P>Pups by <A href=\"" + rex.Id + ".html\">Rex</A></P>", journal.JournalEntry.Value);

            WizardTestSupport.Show(() => new ChooseJournalToEditWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChooseJournalWizardStep>().SelectedJournal.Value = journal;
            Controller.NextClicked();
            // Replacing the editor text replaces the whole saved entry, link included.
            Find<TextBox>(Find<Control>(ShowBody(), "BindableHtmlEditor"), null).Text = "<P>All sold</P>";
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            journal = Assert.Single(DataStore.Journal.Entities.Values);
            Assert.Equal("<P>All sold</P>", journal.JournalEntry.Value);

            WizardTestSupport.Show(() => new DeleteJournalEntryWizard());
            Assert.False(Controller.AllowNextOnActiveWizard());
            WizardTestSupport.Step<ChooseJournalEntryToDeleteWizardStep>().SelectedJournal.Value = journal;
            Next(1);
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.Journal.Entities);
        }
    }
}
