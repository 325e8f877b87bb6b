/*
 * Drives the Categorized template through the application's wizards, against the data store and
 * file provided by the base class. The constructor commits one version holding a kennel name, two
 * categories with one dog each and a news entry, then picks the template in ChooseTemplateWizard,
 * so each test starts with the template's front page in the preview browser. The helpers read an
 * element's text by id, or follow a link by taking the first href in an element's markup and
 * navigating to it. The tests check preview pages, edits made in wizards, a colour that survives
 * reopening the file, the files generated for upload, and a second data file.
 */
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Templates.CategorizedTemplate;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The Categorized template chosen from the template list, with two dogs in two categories
    /// and a news entry: its pages in the preview pane, its style wizard, its generated site.
    /// </summary>
    [Collection("DataStore")]
    public class CategorizedTemplateTests : WizardTestBase
    {
        /// <summary>
        /// Dogs created in the constructor: Rex in Studs and Bella in Brood bitches. Later tests
        /// add further dogs to _studs.
        /// </summary>
        private readonly Dog _rex, _bella;
        private readonly DogCategory _studs;

        public CategorizedTemplateTests()
        {
            // All setup edits sit between BeginNewVersion and CommitCurrentVersion, the same
            // bracket the upload test puts around its own edits.
            DataController.EntityController.BeginNewVersion();
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            _studs = CreateCategory("Studs");
            _rex = CreateDog("Rex", _studs);
            _bella = CreateDog("Bella", CreateCategory("Brood bitches"));
            Journal news = DataStore.Journal.CreateEntity();
            news.JournalSubject.Value = "New litter";
            DataController.EntityController.CommitCurrentVersion();
            // Runs after the commit, so the template is chosen with the dogs, categories and news
            // entry already stored.
            ChooseTheTemplate();
        }

        private void ChooseTheTemplate()
        {
            WizardTestSupport.Show(() => new ChooseTemplateWizard());
            // Selects the list item whose text is "Categorized". DoEvents lets the pending window
            // messages from that selection be handled before Finish is clicked.
            Find<ListView>(ShowBody(), null).FindItemWithText("Categorized").Selected = true;
            Application.DoEvents();
            Controller.FinishClicked();
        }

        private static WebBrowser Browser
        {
            // Assumes the browser is the preview pane's first control; any other control there
            // makes this cast throw.
            get { return (WebBrowser)WizardTestSupport.Preview.Controls[0]; }
        }

        private static string Text(string id)
        {
            // GetElementById returns null for an unknown id, so a wrong id surfaces here as a
            // NullReferenceException.
            return Browser.Document.GetElementById(id).InnerText;
        }

        /// <summary>
        /// Follows the element's link, or the first link inside it, as a click on it does.
        /// </summary>
        private static void ClickLinkIn(string id)
        {
            // Reads the markup through the mshtml interface so the element's own href and those of
            // its descendants are both searched; the first double-quoted href wins.
            string html = ((mshtml.IHTMLElement)Browser.Document.GetElementById(id).DomElement).outerHTML;
            Browser.Navigate(Regex.Match(html, "href=\"([^\"]+)\"").Groups[1].Value);
        }

        private static DogCategory CreateCategory(string name)
        {
            // Creates without committing; every caller in this class is inside a
            // BeginNewVersion/CommitCurrentVersion bracket.
            DogCategory category = DataStore.DogCategories.CreateEntity();
            category.Name.Value = name;
            return category;
        }

        private static Dog CreateDog(string name, DogCategory category)
        {
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            // Only dogs with this flag set are expected in the generated site; the upload test
            // clears it for Shadow.
            dog.ShowOnWebsite.Value = true;
            dog.Category.Relate(category.Members);
            return dog;
        }

        [Fact]
        public void ChoosingTheTemplate_CreatesItsSettings_AndShowsItsFrontPage()
        {
            Assert.NotNull(CategorizedTemplateDataStore.WebSiteSettings);
            Assert.EndsWith("defaultslideshow.html", Browser.Url.OriginalString);
            Assert.Equal("Spotted Acres", Text("websiteheader"));
            // Reopening the data file shows the template choice was stored, not just held in
            // memory.
            WizardTestSupport.Reopen(_file);
            Assert.Equal(typeof(CategorizedTemplate).FullName, DataStore.WebSiteSettings.SelectedTemplate.Child.ClassName.Value);
        }

        [Fact]
        public void ADogAddedInACategory_ShowsOnThatCategorysPage_AndOnItsOwnPage()
        {
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            wizard.Dog.RegisteredName.Value = "Cleo";
            wizard.Dog.ShowOnWebsite.Value = true;
            wizard.Dog.Category.Relate(_studs.Members);
            // While the wizard is still open the preview already shows the new dog's page with its
            // unsaved name.
            Assert.EndsWith("newdog.html", Browser.Url.OriginalString);
            Assert.Equal("Cleo", Text("RegisteredName"));
            Controller.FinishClicked();

            Browser.Navigate("internal://MENU.dogs.html");
            // The two categories may be numbered in either order, so the test takes whichever
            // element reads "Studs".
            string category = Text("CatName1") == "Studs" ? "CatName1" : "CatName2";
            Assert.Equal("Studs", Text(category));
            ClickLinkIn(category);
            Assert.Contains("Cleo", Text("portfolioNav"));
            // Bella belongs to the other category, so she is absent from the Studs page.
            Assert.DoesNotContain("Bella", Text("portfolioNav"));
        }

        [Fact]
        public void Links_ShowThePedigreeAndMenuPages()
        {
            Browser.Navigate("internal://GUID." + _rex.Id + ".html");
            ClickLinkIn("DogPedigree");
            Assert.Equal("Rex", Text("current"));
            // Pairs of element id and expected URL ending; the loop steps by 2, and the last pair
            // leads back to the front page.
            string[] menus = { "menuNews", "news.html", "menuHistory", "history.html", "menuLinks", "links.html", "menuIndex", "defaultslideshow.html" };
            for (int i = 0; i < menus.Length; i += 2)
            {
                ClickLinkIn(menus[i]);
                Assert.EndsWith(menus[i + 1], Browser.Url.OriginalString);
            }
        }

        [Fact]
        public void Wizards_ShowTheirPagesAndChanges()
        {
            WizardTestSupport.Show(() => new EditKennelInformationWizard());
            DataStore.KennelInformation.KennelName.Value = "Spotted Hills";
            Assert.Equal("Spotted Hills", Text("websiteheader"));
            // Cancel between wizards so each one opens with no other wizard active.
            Controller.CancelClicked(true);
            WizardTestSupport.Show(() => new EditDogCategoryWizard(_studs));
            _studs.Name.Value = "Stud dogs";
            Assert.Contains("Stud dogs", Text("port1"));
            Controller.CancelClicked(true);
            WizardTestSupport.Show(() => new JournalWizard());
            Assert.Contains("New litter", Text("contactMainArea"));
            Controller.CancelClicked(true);
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            DataStore.WebSiteSettings.FrontPageStyleSetting.Value = WebSiteSettings.FrontPageStyle.SinglePicture;
            // The SinglePicture style swaps the front page from defaultslideshow.html to
            // default.html.
            Assert.EndsWith("default.html", Browser.Url.OriginalString);
        }

        [Fact]
        public void StyleWizard_StoresAColour_AndItShowsInThePreviewedStylesheet()
        {
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            // Advances the style wizard to the menu font step.
            NextTo<MenuFontWizardStep>();
            ComboBox colour = Find<ComboBox>(((FontWizardBody)ShowBody()).FontColorLabeledBindableComboBox, null);
            // Picks the colour by its exact display text.
            colour.SelectedIndex = colour.FindStringExact("Red");
            object first = 0;
            // mshtml's item takes its index as an object passed by reference; index 0 is the
            // document's first stylesheet.
            string css = ((mshtml.IHTMLStyleSheet)((mshtml.HTMLDocument)Browser.Document.DomDocument).styleSheets.item(ref first)).cssText;
            // #ff0000 is red in hex notation.
            Assert.Matches(@"#nav a\s*\{\s*COLOR: #ff0000", css);
            Controller.FinishClicked();
            WizardTestSupport.Reopen(_file);
            Assert.Equal(CategorizedTemplateWebSiteSettings.Color.Red, CategorizedTemplateDataStore.WebSiteSettings.MenuFontColor.Value);
        }

        [Fact]
        public void GenerateWebsiteForUpload_ReturnsEveryPageOfTheShownDogs_AndTheStylesheet()
        {
            DataController.EntityController.BeginNewVersion();
            // Shadow is in Studs but hidden, so no pages should be generated for it.
            Dog hidden = CreateDog("Shadow", _studs);
            hidden.ShowOnWebsite.Value = false;
            CategorizedTemplateDataStore.WebSiteSettings.MenuFontColor.Value = CategorizedTemplateWebSiteSettings.Color.Red;
            // The front page links to the hidden dog, so the output must keep the link text
            // without the link.
            DataStore.WebSiteSettings.FrontPageHtml.Value = "<b>Welcome</b> to <a href=\"GUID." + hidden.Id + ".html\"><b>Shadow</b></a>";
            DataController.EntityController.CommitCurrentVersion();

            // Sizes in the stylesheet keep a decimal point where the user's culture writes a comma.
            Dictionary<string, string> files = new Dictionary<string, string>();
            ITemplate template = ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting writes decimals with a comma, which is what the stylesheet
            // assertions guard against.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                foreach (UploadFileInfo file in template.GenerateWebsiteForUpload(delegate(double done) { return true; }))
                {
                    using (StreamReader reader = new StreamReader(file.fileStream))
                    {
                        files.Add(file.fileName, reader.ReadToEnd());
                    }
                }
            }
            finally
            {
                // Restored in finally so the changed culture cannot leak into later tests on this
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Contains("<title>Spotted Acres</title>", files["index.html"]);
            // The anchor to the hidden dog's page is dropped while its bold text remains.
            Assert.Contains("<b>Welcome</b> to <b>Shadow</b>", files["index.html"]);
            Assert.Contains("Brood bitches", files["MENU.dogs.html"]);
            Assert.Contains("New litter", files["MENU.news.html"]);
            Assert.Contains("href=\"MENU.links.html\"", files["MENU.history.html"]);
            Assert.Contains("href=\"index.html\"", files["MENU.links.html"]);
            // Each shown dog gets both a GUID. page and a PEDIG. page.
            foreach (Dog dog in new[] { _rex, _bella })
            {
                Assert.Contains(dog.RegisteredName.Value + "</span>", files["GUID." + dog.Id + ".html"]);
                Assert.Contains(dog.RegisteredName.Value + "</a>", files["PEDIG." + dog.Id + ".html"]);
            }
            Assert.False(files.ContainsKey("GUID." + hidden.Id + ".html") || files.ContainsKey("PEDIG." + hidden.Id + ".html"));
            Assert.DoesNotContain("Shadow", files["GUID." + _rex.Id + ".html"]);
            Assert.Matches(@"#nav a\s*\{\s*COLOR: #ff0000", files["layout.css"]);
            // Sizes such as 1.2em must keep a decimal point even under de-DE.
            Assert.Matches(@"\d\.\d+em", files["layout.css"]);
            Assert.DoesNotMatch(@"\d,\d+(em|px)", files["layout.css"]);
        }

        [Fact]
        public void AnotherDataFile_ShowsItsOwnKennelName()
        {
            // Opens a second data file; the finally block deletes it after the test.
            string other = WizardTestSupport.OpenNewDataFile();
            try
            {
                DataController.EntityController.BeginNewVersion();
                DataStore.KennelInformation.KennelName.Value = "Second Kennel";
                DataController.EntityController.CommitCurrentVersion();
                // Chooses the template again, for this file's own settings.
                ChooseTheTemplate();
                Assert.Equal("Second Kennel", Text("websiteheader"));
            }
            finally
            {
                WizardTestSupport.DeleteDataFile(other);
            }
        }
    }
}
