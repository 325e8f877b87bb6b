/*
 * Drives the dog, category and picture wizards through the shared WizardController as the wizard
 * screen would: it presses Next, Finish and Cancel, shows step bodies on forms and clicks their
 * link labels. It then reopens the data file to check what was committed. CreateDog and AddPicture
 * put test data straight into the store, each inside its own begun and committed version, so the
 * data is saved before a wizard starts. The controller and store are static, so the class joins
 * the "DataStore" collection, and the base class gives each test a fresh data file. Reopen drops
 * anything uncommitted, so later assertions see only what Finish saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The add, edit and delete dog wizards, driven through the WizardController as the wizard
    /// screen drives them, and read back from the data file.
    /// </summary>
    [Collection("DataStore")]
    public class WizardDogTests : WizardTestBase
    {
        private static Dog CreateDog(string name, Dog.DogGender gender, Dog sire)
        {
            // Entity changes must sit inside a version, and committing it makes the dog part of
            // the saved data that a later Reopen loads.
            DataController.EntityController.BeginNewVersion();
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            dog.Gender.Value = gender;
            if (sire != null)
            {
                // Relating the child's Sire end to the sire's Offspring links both sides, which
                // the tests read back through Offspring.Values.
                dog.Sire.Relate(sire.Offspring);
            }
            DataController.EntityController.CommitCurrentVersion();
            return dog;
        }

        [Fact]
        public void AddDog_WithSireChosenFromTheList_IsSavedToTheDataFile()
        {
            CreateDog("Sire", Dog.DogGender.Male, null);
            // Show builds the wizard inside its new data version with the first step active.
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            wizard.Dog.RegisteredName.Value = "Pup";
            wizard.Dog.Gender.Value = Dog.DogGender.Female;
            // A unique name and a gender are set, which is what lets Next through.
            Assert.True(Controller.AllowNextOnActiveWizard());
            Controller.NextClicked();
            Assert.IsType<DogDogCategoryWizardStep>(Controller.ActiveStep);
            Controller.NextClicked();
            Assert.IsType<DogParentNotSetWizardStep>(Controller.ActiveStep);

            // "Select a dog" opens the sire wizard; "Yes" leads to the list of possible sires.
            Click(Find<Control>(ShowBody(), "SetRelationshipBindableLinkLabel"));
            Assert.IsType<SelectSireWizard>(Controller.ActiveWizard);
            ChooseExistingDog<Dog>(WizardTestSupport.FindDog("Sire"));
            Assert.True(Controller.CanActiveWizardBeFinished());
            // Finishing the nested sire wizard returns to the add-dog wizard, now on the step that
            // shows the chosen parent.
            Controller.FinishClicked();

            Assert.Same(wizard, Controller.ActiveWizard);
            Assert.IsType<DogCurrentParentWizardStep>(Controller.ActiveStep);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();
            // Finishing the outer wizard commits it and empties the wizard stack.
            Assert.Equal(0, Controller.Wizards.Count);

            // Reads from disk under a fresh controller, so only committed data is checked.
            WizardTestSupport.Reopen(_file);
            Dog pup = WizardTestSupport.FindDog("Pup");
            Assert.Equal(Dog.DogGender.Female, pup.Gender.Value);
            // Checks the link from both ends, the pup's sire and the sire's only offspring.
            Assert.Same(WizardTestSupport.FindDog("Sire"), pup.Sire.Child);
            Assert.Same(pup, Assert.Single(WizardTestSupport.FindDog("Sire").Offspring.Values));
        }

        [Fact]
        public void EditDog_RenamesAndDeselectsTheSire()
        {
            Dog pup = CreateDog("Pup", Dog.DogGender.Female, CreateDog("Sire", Dog.DogGender.Male, null));
            WizardTestSupport.Show(() => new EditDogWizard(pup));
            pup.RegisteredName.Value = "Pup II";
            // Two presses pass the name and category steps. The pup already has a sire, so the
            // sire step shows the current parent.
            Controller.NextClicked();
            Controller.NextClicked();
            Assert.IsType<DogCurrentParentWizardStep>(Controller.ActiveStep);
            // Deselecting swaps the step for the parent-not-set step, and Finish commits the
            // unlinking.
            Click(Find<Control>(ShowBody(), "DeselectDogBindableLinkLabel"));
            Assert.IsType<DogParentNotSetWizardStep>(Controller.ActiveStep);
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            // The old name is gone, so the edit renamed the dog rather than adding a copy.
            Assert.Null(WizardTestSupport.FindDog("Pup"));
            Assert.Null(WizardTestSupport.FindDog("Pup II").Sire.Child);
            Assert.Empty(WizardTestSupport.FindDog("Sire").Offspring.Values);
        }

        [Fact]
        public void DeleteDog_AsksForConfirmationThenRemovesTheDogAndItsLinks()
        {
            Dog pup = CreateDog("Pup", Dog.DogGender.Female, CreateDog("Sire", Dog.DogGender.Male, null));
            WizardTestSupport.Show(() => new DeleteDogWizard());
            // The chooser lists each dog as a row showing its registered name.
            ListView list = Find<ListView>(ShowBody(), "BindableListView");
            Assert.Equal(View.Details, list.View);
            Assert.Contains(list.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == "Pup");
            // Next stays disabled until a dog is chosen, and Finish stays disabled until the
            // confirmation step.
            Assert.False(Controller.AllowNextOnActiveWizard());
            // Sets the choice through the step's bindable property, not through the list control.
            WizardTestSupport.Step<ChooseDogToDeleteWizardStep>().SelectedDog.Value = pup;
            Assert.True(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());
            Controller.NextClicked();
            Assert.Same(pup, WizardTestSupport.Step<ConfirmDeletionWizardStep<Dog>>().EntityToBeDeleted);
            Assert.True(Controller.CanActiveWizardBeFinished());
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Null(WizardTestSupport.FindDog("Pup"));
            // Deleting the pup also removes it from the sire's offspring.
            Assert.Empty(WizardTestSupport.FindDog("Sire").Offspring.Values);
        }

        /// <summary>
        /// Gives the dog its own copy of a new picture, listed by the dog and by the picture.
        /// </summary>
        private static void AddPicture(Dog dog)
        {
            DataController.EntityController.BeginNewVersion();
            Picture picture = DataStore.Pictures.CreateEntity();
            picture.OriginalFileData.Value = SimpleTemplateTests.Jpeg();
            DogPicture dogPicture = DataStore.DogPictures.CreateEntity();
            dogPicture.ThumbnailData.Value = SimpleTemplateTests.Jpeg();
            // DogPicture links one dog and one picture and is related from both ends, so the dog's
            // and the picture's lists each hold it.
            dogPicture.Dog.Relate(dog.DogPictures);
            dogPicture.Picture.Relate(picture.PictureDogPictures);
            DataController.EntityController.CommitCurrentVersion();
        }

        [Fact]
        public void DeleteDog_DeletesItsPictureLinksAndKeepsThePicture()
        {
            Dog ace = CreateDog("Ace", Dog.DogGender.Male, null);
            AddPicture(ace);
            WizardTestSupport.Show(() => new DeleteDogWizard());
            WizardTestSupport.Step<ChooseDogToDeleteWizardStep>().SelectedDog.Value = ace;
            Controller.NextClicked();
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Empty(DataStore.Dogs.Entities.Values);
            // The dog is gone, but the single picture remains with an empty list of dog links.
            Assert.Empty(Assert.Single(DataStore.Pictures.Entities.Values).PictureDogPictures.Values);
        }

        [Fact]
        public void EditDog_RemovingAPictureDeletesItsLinkAndKeepsThePicture()
        {
            Dog ace = CreateDog("Ace", Dog.DogGender.Male, null);
            AddPicture(ace);
            WizardTestSupport.Show(() => new EditDogWizard(ace));
            // NextTo presses Next up to 40 times until the active step has the wanted type.
            NextTo<DogPictureChildListWizardStep>();
            RemoveTheFirstRow();
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Empty(WizardTestSupport.FindDog("Ace").DogPictures.Values);
            Assert.Empty(Assert.Single(DataStore.Pictures.Entities.Values).PictureDogPictures.Values);
        }

        /// <summary>
        /// Shows the select wizard, answers "Yes" and returns the names its list of dogs offers.
        /// </summary>
        private string[] OfferedDogs(Func<IWizard> create)
        {
            // Show puts the select wizard first, so the question step is active for the answer
            // below.
            WizardTestSupport.Show(create);
            AnswerTheDogIsAlreadyInKennelKeeper();
            // Names sit in the row's second column and are sorted, so the comparison does not
            // depend on list order.
            string[] names = Find<ListView>(ShowBody(), "BindableListView").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).OrderBy(name => name).ToArray();
            // Cancelling removes this select wizard, so the next call starts its own.
            Controller.CancelClicked(false);
            return names;
        }

        [Fact]
        public void SelectSireDamAndPicturedDog_LeaveOutTheDogsTheyAreGivenToExclude()
        {
            Dog pup = CreateDog("Pup", Dog.DogGender.Female, null);
            Dog rex = CreateDog("Rex", Dog.DogGender.Male, null);
            CreateDog("Max", Dog.DogGender.Male, null);
            Dog bella = CreateDog("Bella", Dog.DogGender.Female, null);
            CreateDog("Daisy", Dog.DogGender.Female, null);
            DataController.EntityController.BeginNewVersion();
            Picture picture = DataStore.Pictures.CreateEntity();
            DataController.EntityController.CommitCurrentVersion();

            // Sire: Rex is excluded and Pup, Bella and Daisy are female, leaving Max. Dam: Pup is
            // the child and Bella is excluded, leaving Daisy. Pictured dog: only Rex is left out.
            Assert.Equal(new string[] { "Max" }, OfferedDogs(() => new SelectSireWizard(pup, rex)));
            Assert.Equal(new string[] { "Daisy" }, OfferedDogs(() => new SelectDamWizard(pup, bella)));
            Assert.Equal(new string[] { "Bella", "Daisy", "Max", "Pup" }, OfferedDogs(() => new SelectPicturedDogWizard(picture, rex)));
        }

        /// <summary>
        /// Selects the first row of the active child list step's body and clicks its remove link.
        /// </summary>
        private void RemoveTheFirstRow()
        {
            WizardBody body = ShowBody();
            // Row 0 is selected so the remove link acts on it. With one row, the list ends up
            // empty.
            Find<ListView>(body, "BindableListView").Items[0].Selected = true;
            Click(Find<Control>(body, "RemoveBindableLinkLabel"));
        }

        [Fact]
        public void ChildLists_RemoveTheSelectedCategoryMemberOwnerAndBreeder()
        {
            Dog ace = CreateDog("Ace", Dog.DogGender.Male, null);
            DataController.EntityController.BeginNewVersion();
            Person mary = DataStore.People.CreateEntity();
            mary.DisplayName.Value = "Mary Holt";
            mary.OwnedDogs.Relate(ace.Owners);
            mary.BredDogs.Relate(ace.Breeders);
            DogCategory puppies = DataStore.DogCategories.CreateEntity();
            puppies.Name.Value = "Puppies";
            ace.Category.Relate(puppies.Members);
            DataController.EntityController.CommitCurrentVersion();

            WizardTestSupport.Show(() => new EditDogCategoryWizard(puppies));
            NextTo<DogsInCategoryChildListWizardStep>();
            RemoveTheFirstRow();
            // The removal reaches the entity at once, before Finish.
            Assert.Empty(puppies.Members.Values);
            // Finishing commits the category wizard before the edit-dog wizard opens, so each
            // change is saved in its own version.
            Controller.FinishClicked();
            WizardTestSupport.Show(() => new EditDogWizard(ace));
            NextTo<OwnerChildListWizardStep>();
            RemoveTheFirstRow();
            Assert.Empty(ace.Owners.Values);
            NextTo<BreederChildListWizardStep>();
            RemoveTheFirstRow();
            Assert.Empty(ace.Breeders.Values);
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Dog saved = WizardTestSupport.FindDog("Ace");
            Assert.Null(saved.Category.Child);
            Assert.Empty(saved.Owners.Values);
            Assert.Empty(saved.Breeders.Values);
            Assert.Empty(DataStore.DogCategories.Entities.Values.Single(category => category.Name.Value == "Puppies").Members.Values);
            Person person = Assert.Single(DataStore.People.Entities.Values);
            Assert.Empty(person.OwnedDogs.Values);
            Assert.Empty(person.BredDogs.Values);
        }

        [Fact]
        public void AddPicture_RemovingAPicturedDogDeletesItsLinkAndKeepsThePicture()
        {
            Dog ace = CreateDog("Ace", Dog.DogGender.Male, null);
            string image = Path.Combine(Path.GetDirectoryName(_file), "ace.jpg");
            // Written beside the data file, so DeleteDataFile removes it with the folder.
            File.WriteAllBytes(image, SimpleTemplateTests.Jpeg());
            WizardTestSupport.Show(() => new AddPictureWizard());
            WizardTestSupport.Step<ChoosePictureFileWizardStep>().FileSelected(image);
            NextTo<PicturedDogChildListWizardStep>();
            // Add opens a nested wizard with the "already entered?" question, which
            // ChooseExistingDog answers before picking Ace.
            Click(Find<LinkLabel>(ShowBody(), "AddBindableLinkLabel"));
            ChooseExistingDog<Picture>(ace);
            // The first Finish closes only the nested wizard, and the link then exists in memory,
            // as the next line checks. The second Finish commits the add-picture wizard.
            Controller.FinishClicked();
            Assert.Single(ace.DogPictures.Values);
            RemoveTheFirstRow();
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Empty(WizardTestSupport.FindDog("Ace").DogPictures.Values);
            Assert.Empty(Assert.Single(DataStore.Pictures.Entities.Values).PictureDogPictures.Values);
        }

        [Fact]
        public void AddDog_WithoutAUniqueNameAndAGender_KeepsNextAndFinishDisabled()
        {
            CreateDog("Rex", Dog.DogGender.Male, null);
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            wizard.Dog.Gender.Value = Dog.DogGender.Male;
            // A gender alone is not enough, because the name is still empty.
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());

            // The name is typed into the step's body, which writes it to the dog.
            TextBox name = Find<TextBox>(Find<Control>(ShowBody(), "RegisteredNameLabeledBindableTextBox"), null);
            // Typing a name that is already taken writes it to the dog but keeps Next and Finish
            // disabled.
            name.Text = "Rex";
            Assert.Equal("Rex", wizard.Dog.RegisteredName.Value);
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());

            name.Text = "Rex II";
            Assert.True(Controller.AllowNextOnActiveWizard());
            Assert.True(Controller.CanActiveWizardBeFinished());

            // Clearing the gender disables both again, even with a unique name.
            wizard.Dog.Gender.Value = null;
            Assert.False(Controller.AllowNextOnActiveWizard());
            Assert.False(Controller.CanActiveWizardBeFinished());
        }

        [Fact]
        public void Cancel_RollsBackTheNestedWizardThenTheNewDog()
        {
            int confirmations = 0;
            // Counts the messages raised, to check that only the outer cancel asks for
            // confirmation.
            Controller.ShowMessage += delegate { confirmations++; };
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            wizard.Dog.RegisteredName.Value = "Ghost";
            wizard.Dog.Gender.Value = Dog.DogGender.Male;
            Controller.NextClicked();
            Controller.NextClicked();

            // Cancelling the sire wizard only drops its own version: the new dog stays.
            Click(Find<Control>(ShowBody(), "SetRelationshipBindableLinkLabel"));
            // Cancelling the nested wizard raises no message and leaves the add-dog wizard on the
            // parent-not-set step.
            Controller.CancelClicked(false);
            Assert.Same(wizard, Controller.ActiveWizard);
            Assert.IsType<DogParentNotSetWizardStep>(Controller.ActiveStep);
            // Until the outer cancel, the uncommitted dog is still found in the store.
            Assert.Same(wizard.Dog, WizardTestSupport.FindDog("Ghost"));

            // The outer cancel raises the one message, pops the last wizard and rolls back the new
            // dog.
            Controller.CancelClicked(false);
            Assert.Equal(1, confirmations);
            Assert.Equal(0, Controller.Wizards.Count);
            Assert.Null(WizardTestSupport.FindDog("Ghost"));
            WizardTestSupport.Reopen(_file);
            // Nothing was committed, so the reopened file holds no dogs.
            Assert.Empty(DataStore.Dogs.Entities.Values);
        }
    }
}
