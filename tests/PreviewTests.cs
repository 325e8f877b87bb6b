/*
 * Drives wizards while the static preview pane follows them, then reads the pane's WebBrowser
 * document by element id to check the page it shows. Each test starts on the fresh data file that
 * WizardTestBase makes, and the "DataStore" collection stops these tests running in parallel with
 * the other classes that share the static DataStore and controllers. Data set outside a wizard is
 * wrapped in BeginNewVersion and CommitCurrentVersion, and saved results are read back only after
 * Reopen.
 */
using System.IO;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The preview pane with no template selected: the null template's pages follow the active
    /// wizard and the clicks on their links, through the advisor, the preview manager and the
    /// preview control.
    /// </summary>
    [Collection("DataStore")]
    public class PreviewTests : WizardTestBase
    {
        /// <summary>
        /// The pane's first child control, cast to WebBrowser; the cast throws if that child is
        /// anything else.
        /// </summary>
        private static WebBrowser Browser
        {
            get { return (WebBrowser)WizardTestSupport.Preview.Controls[0]; }
        }

        /// <summary>
        /// A missing id makes GetElementById return null, so the test fails with a
        /// NullReferenceException.
        /// </summary>
        private static string Text(string id)
        {
            return Browser.Document.GetElementById(id).InnerText;
        }

        /// <summary>
        /// Creates and commits the dog in its own data version, so it exists before any wizard
        /// opens.
        /// </summary>
        private static Dog CreateDog(string name, Dog sire)
        {
            DataController.EntityController.BeginNewVersion();
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            dog.ShowOnWebsite.Value = true;
            if (sire != null)
            {
                // A non-null sire gets the new dog among its Offspring, which is what puts the
                // link on the sire's page.
                dog.Sire.Relate(sire.Offspring);
            }
            DataController.EntityController.CommitCurrentVersion();
            return dog;
        }

        [Fact]
        public void AddDog_ShowsTheDogPageWithTheNameAsTyped()
        {
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            Assert.EndsWith("null_dog.html", Browser.Url.OriginalString);
            // No refresh call follows: the preview picks up the change to the wizard's dog by
            // itself.
            wizard.Dog.RegisteredName.Value = "Lucky Star";
            Assert.Equal("Lucky Star", Text("RegisteredName"));
        }

        [Fact]
        public void NewsEntry_ShowsItsSubjectAndTextOnTheNewsPage()
        {
            WizardTestSupport.Show(() => new JournalWizard());
            Assert.EndsWith("null_journal.html", Browser.Url.OriginalString);
            Journal journal = Assert.Single(DataStore.Journal.Entities.Values);
            journal.JournalSubject.Value = "New litter";
            journal.JournalEntry.Value = "<b>Six</b> pups";
            // Element ids are the field name followed by the entry's Id in string form.
            string id = journal.Id.ToString();
            Assert.Equal("New litter", Text("JournalSubject" + id));
            // InnerHtml, not InnerText, shows the markup is kept as HTML; InnerText would read
            // "Six pups".
            Assert.Equal("<b>Six</b> pups", Browser.Document.GetElementById("JournalEntry" + id).InnerHtml);
        }

        [Fact]
        public void ClickOnAnOffspringLink_ShowsThatDogsPage()
        {
            Dog rex = CreateDog("Rex", null);
            Dog pup = CreateDog("Pup", rex);
            WizardTestSupport.Show(() => new EditDogWizard(rex));
            string href = "internal://GUID." + pup.Id + ".html";
            Assert.Contains(href, Browser.Document.GetElementById("offsprings").InnerHtml);

            // Navigating to the link goes through the click handling that StartController
            // registers with the advisor, and the pane then shows the pup's page.
            Browser.Navigate(href);
            Assert.Equal("Pup", Text("RegisteredName"));
        }

        [Fact]
        public void FinalizeUpload_WritesTheGeneratedPageOnlyWithAStream_AndKeepsThePreview()
        {
            // Committed before the wizard opens, so the generated page has a kennel name to show.
            DataController.EntityController.BeginNewVersion();
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            DataController.EntityController.CommitCurrentVersion();
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            wizard.Dog.RegisteredName.Value = "Lucky Star";

            // A handler apart from the preview, called in the order InitializeUpload,
            // DisplayWebPage, FinalizeUpload, UnRegisterEvents for each page.
            NullTemplateStartupWizardHandler page = new NullTemplateStartupWizardHandler();
            page.InitializeUpload();
            page.DisplayWebPage();
            MemoryStream stream = new MemoryStream();
            // With a stream, FinalizeUpload writes the page into it and returns the page's file
            // name.
            Assert.Equal("index.html", page.FinalizeUpload(FileStreamType.Html, stream));
            page.UnRegisterEvents();
            Assert.Contains("<h1 id=\"kennelname\">Spotted Acres</h1>", new StreamReader(stream).ReadToEnd());

            page.InitializeUpload();
            page.DisplayWebPage();
            // A null stream still yields the file name, and afterwards the pane still shows the
            // wizard's dog page.
            Assert.Equal("index.html", page.FinalizeUpload(FileStreamType.Html, null));
            page.UnRegisterEvents();
            Assert.Equal("Lucky Star", Text("RegisteredName"));
        }

        [Fact]
        public void DogWizard_AddsAnOwnerChosenFromThePeople()
        {
            DataController.EntityController.BeginNewVersion();
            Person ann = DataStore.People.CreateEntity();
            ann.DisplayName.Value = "Ann Lee";
            DataController.EntityController.CommitCurrentVersion();
            Dog rex = CreateDog("Rex", null);

            WizardTestSupport.Show(() => new EditDogWizard(rex));
            // Presses Next, at most 40 times, until the owner list step is active.
            NextTo<OwnerChildListWizardStep>();
            Click(Find<System.Windows.Forms.LinkLabel>(ShowBody(), "AddBindableLinkLabel"));
            Assert.IsType<SelectOwnerWizard>(Controller.ActiveWizard);
            AddChildPersonWizardStep question = WizardTestSupport.Step<AddChildPersonWizardStep>();
            question.SelectedOption = question.ChoosePersonAlreadyInKennelKeeperOption;
            Controller.NextClicked();
            WizardTestSupport.Step<ChooseChildPersonWizardStep<Dog>>().SelectedPerson.Value = ann;
            // The first Finish closes the nested owner wizard and the second closes the dog
            // wizard, which commits the change.
            Controller.FinishClicked();
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Equal("Ann Lee", Assert.Single(WizardTestSupport.FindDog("Rex").Owners.Values).DisplayName.Value);
        }
    }
}
