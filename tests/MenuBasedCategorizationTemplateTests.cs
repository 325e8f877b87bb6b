using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The Menu-Based Categorization template, chosen for a kennel with two dogs shown in two
    /// categories, one dog not shown, and a news entry: its pages in the preview, its style wizard
    /// and the site it generates.
    /// </summary>
    [Collection("DataStore")]
    public class MenuBasedCategorizationTemplateTests : WizardTestBase
    {
        private readonly Dog _rex, _bella, _hidden;
        private readonly DogCategory _studs, _puppies;
        private readonly Journal _news;

        public MenuBasedCategorizationTemplateTests()
        {
            // All test entities are created inside one version that is then committed, so they are
            // in place before the template is chosen.
            DataController.EntityController.BeginNewVersion();
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            _studs = CreateCategory("Studs");
            _puppies = CreateCategory("Puppies");
            _rex = CreateDog("Rex", _studs, true);
            _bella = CreateDog("Bella", _puppies, true);
            _hidden = CreateDog("Shy", _puppies, false);
            _news = DataStore.Journal.CreateEntity();
            _news.JournalSubject.Value = "New litter";
            DataController.EntityController.CommitCurrentVersion();

            WizardTestSupport.Show(() => new ChooseTemplateWizard());
            // FindItemWithText returns the first item whose text starts with the given string.
            // DoEvents lets the selection be handled before FinishClicked reads it.
            Find<ListView>(ShowBody(), null).FindItemWithText("Menu-Based Categorization").Selected = true;
            Application.DoEvents();
            Controller.FinishClicked();
        }

        private static DogCategory CreateCategory(string name)
        {
            DogCategory category = DataStore.DogCategories.CreateEntity();
            category.Name.Value = name;
            return category;
        }

        private static Dog CreateDog(string name, DogCategory category, bool shown)
        {
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            dog.ShowOnWebsite.Value = shown;
            dog.Category.Relate(category.Members);
            return dog;
        }

        private static WebBrowser Browser
        {
            // The preview's first child control is taken to be the browser; any other control
            // makes the cast throw.
            get { return (WebBrowser)WizardTestSupport.Preview.Controls[0]; }
        }

        private static string Html(string id)
        {
            // If the id is missing, GetElementById returns null and the test fails with a
            // NullReferenceException rather than an assertion.
            return Browser.Document.GetElementById(id).InnerHtml;
        }

        private static string StyleSheet()
        {
            // styleSheets.item takes its index as a ref object, so 0 is boxed into a local. The
            // method returns the cssText of the first style sheet.
            object first = 0;
            return ((mshtml.IHTMLStyleSheet)((mshtml.HTMLDocument)Browser.Document.DomDocument).styleSheets.item(ref first)).cssText;
        }

        private static Dictionary<string, string> Generate()
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            // Builds the template from the stored SelectedTemplate data, that is, whatever the
            // wizard chose.
            ITemplate template = ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child);
            // The progress delegate returns true for every fraction. Each file's stream is read to
            // the end; a repeated file name would make Add throw.
            foreach (UploadFileInfo file in template.GenerateWebsiteForUpload(delegate(double fraction) { return true; }))
            {
                files.Add(file.fileName, new StreamReader(file.fileStream).ReadToEnd());
            }
            return files;
        }

        [Fact]
        public void ChoosingTheTemplate_KeepsItsSettings_AndShowsItsFrontPageWithTheCategoryMenu()
        {
            Assert.EndsWith("indexSlideShow.html", Browser.Url.OriginalString);
            Assert.Equal("Spotted Acres", Browser.Document.GetElementById("websiteheader").InnerText);
            Assert.Contains("internal://CATG." + _studs.Id + ".html", Html("categoryMenu"));

            // Reopening the saved file reloads the data, so the following asserts check stored
            // values rather than in-memory state.
            WizardTestSupport.Reopen(_file);
            Assert.Equal(typeof(MenuBasedCategorizationTemplate).FullName, DataStore.WebSiteSettings.SelectedTemplate.Child.ClassName.Value);
            Assert.True(MenuBasedCategorizationDataStore.WebSiteSettings.ShowOwners.Value);
        }

        [Fact]
        public void Clicks_LeadFromTheMenuToTheCategoryPage_TheDogPage_ItsPedigree_TheNews_AndBack()
        {
            Browser.Navigate("internal://CATG." + _puppies.Id + ".html");
            Assert.Equal("Puppies", Browser.Document.GetElementById("catName").InnerText);
            Assert.Contains("Bella", Html("dogList"));
            // Shy is in Puppies but not shown on the website, so the category page leaves it out.
            Assert.DoesNotContain("Shy", Html("dogList"));

            Browser.Navigate("internal://GUID." + _bella.Id + ".html");
            Assert.Equal("Bella", Browser.Document.GetElementById("regDogName").InnerText.Trim());
            Assert.Contains("internal://PEDIG." + _bella.Id + ".html", Html("DogPedigree"));

            Browser.Navigate("internal://PEDIG." + _bella.Id + ".html");
            Assert.Contains("Bella", Html("current"));

            Browser.Navigate("internal://MENU.news.html");
            Assert.Equal("New litter", Browser.Document.GetElementById("JournalSubject" + _news.Id).InnerText);

            Browser.Navigate("internal://MENU.index.html");
            // The MENU.index link leads back to the slideshow front page.
            Assert.EndsWith("indexSlideShow.html", Browser.Url.OriginalString);
        }

        [Fact]
        public void DogWizard_ShowsTheDogPageAsTheNameIsTyped()
        {
            EditDogWizard wizard = WizardTestSupport.Show(() => new EditDogWizard(_rex));
            Assert.EndsWith("dog.html", Browser.Url.OriginalString);
            wizard.Dog.RegisteredName.Value = "Rex the Second";
            // The preview follows the field as it changes, without finishing the wizard.
            Assert.Equal("Rex the Second", Browser.Document.GetElementById("regDogName").InnerText.Trim());
        }

        [Fact]
        public void StyleWizard_StoresTheBackgroundColour_ShowsItInThePreview_AndTheGeneratedStyleSheet()
        {
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            // NextTo advances the wizard to the background step, whose preview is the website
            // settings page.
            NextTo<BackgroundWizardStep>();
            Assert.EndsWith("websiteSettings.html", Browser.Url.OriginalString);
            ComboBox colour = Find<ComboBox>(ShowBody(), null);
            colour.SelectedIndex = colour.FindStringExact("Red");
            // Choosing "Red" shows up in the live style sheet as #ff0000, with the property name
            // in capitals as cssText gives it.
            Assert.Contains("BACKGROUND-COLOR: #ff0000", StyleSheet());
            Controller.FinishClicked();

            WizardTestSupport.Reopen(_file);
            Assert.Equal(MenuBasedCategorizationWebSiteSettings.Color.Red, MenuBasedCategorizationDataStore.WebSiteSettings.BackgroundColor.Value);
            // After reopening, the stored colour is Red and the generated screen.css carries the
            // same declaration.
            Assert.Contains("BACKGROUND-COLOR: #ff0000", Generate()["screen.css"]);
        }

        [Fact]
        public void GenerateWebsiteForUpload_GivesEveryPageOfTheShownDogs_TheCategories_TheNews_AndTheStyleSheet()
        {
            Dictionary<string, string> files = Generate();

            Assert.Contains("<title>Spotted Acres</title>", files["index.html"]);
            Assert.Contains("href=\"CATG." + _studs.Id + ".html\"", files["index.html"]);
            Assert.Contains("New litter", files["MENU.news.html"]);
            Assert.Contains("Rex", files["CATG." + _studs.Id + ".html"]);
            Assert.Contains("Bella", files["CATG." + _puppies.Id + ".html"]);
            Assert.Contains("Rex", files["GUID." + _rex.Id + ".html"]);
            Assert.Contains("Bella", files["PEDIG." + _bella.Id + ".html"]);
            // Shown dogs get both a GUID page and a PEDIG page; the hidden dog gets neither.
            Assert.True(files.ContainsKey("PEDIG." + _rex.Id + ".html"));
            Assert.True(files.ContainsKey("GUID." + _bella.Id + ".html"));
            Assert.False(files.ContainsKey("GUID." + _hidden.Id + ".html"));
            Assert.False(files.ContainsKey("PEDIG." + _hidden.Id + ".html"));
            Assert.Contains("#journalList h1", files["screen.css"]);
        }
    }
}
