/*
 * Tests the Simple website template through its wizards, through the preview browser and through
 * the files it generates. Most tests add a small kennel with AddKennel, choose the template with
 * ChooseSimpleTemplate, and then drive a wizard. They check the page and elements shown in the
 * preview, the stored values after reopening the file, or the file names and contents returned by
 * GenerateWebsiteForUpload. The constructor replaces two static handlers on the template's
 * settings class with new ones, so that each test's data file is used. One test uploads the
 * generated site to the FTP server fixture shared by the class and reads the files that arrive in
 * its home folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Templates.SimpleTemplate;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The Simple template: its pages in the preview, its style wizard, the site it generates.
    /// </summary>
    [Collection("DataStore")]
    public class SimpleTemplateTests : WizardTestBase, IClassFixture<FtpServerFixture>
    {
        /// <summary>
        /// These fields are set by AddKennel and stay null in tests that do not call it.
        /// </summary>
        private Dog _rex;
        private Dog _pup;
        private Journal _news;
        /// <summary>
        /// The file name the generated site gives the dog-picture link: the link's Id followed by
        /// ".jpg".
        /// </summary>
        private string _picture;
        /// <summary>
        /// xUnit creates the fixture once for the class, so every test here uses the same server.
        /// </summary>
        private readonly FtpServerFixture _server;

        /// <summary>
        /// The template's shared header and style bindings hold the data file open when first
        /// made (the program opens one); each test opens its own, so they are made afresh.
        /// </summary>
        public SimpleTemplateTests(FtpServerFixture server)
        {
            _server = server;
            BindingFlags shared = BindingFlags.NonPublic | BindingFlags.Static;
            // GetField returns null when a field of that name is missing, so if these fields are
            // renamed SetValue throws a NullReferenceException in every test.
            typeof(SimpleTemplateUserSpecificWebSiteSettings).GetField("usrKennelInformation", shared).SetValue(null, new KennelInformationWizardHandler(null));
            typeof(SimpleTemplateUserSpecificWebSiteSettings).GetField("usrWebSiteSettings", shared).SetValue(null, new WebSiteSettingsWizardHandler(null));
        }

        private static WebBrowser Browser
        {
            // The preview's first child control is taken as the browser; the cast fails if another
            // control comes first.
            get { return (WebBrowser)WizardTestSupport.Preview.Controls[0]; }
        }

        private static string Text(string id)
        {
            // A missing id makes GetElementById return null, so the test fails with a
            // NullReferenceException instead of comparing empty text.
            return Browser.Document.GetElementById(id).InnerText;
        }

        private static string Page
        {
            // Only the file name is kept, so asserts compare names such as "dog.htm" without the
            // folder.
            get { return Path.GetFileName(Browser.Url.OriginalString); }
        }

        private static void ClickLink(string id, string text)
        {
            string html = Browser.Document.GetElementById(id).InnerHtml;
            // Matches an anchor whose text directly follows its opening tag. For example, "Pup"
            // matches href="x.htm">Pup<. The text goes into the pattern unescaped, so regex
            // characters in it change the match.
            Match link = Regex.Match(html, "href=\"([^\"]*)\"[^>]*>" + text + "<", RegexOptions.IgnoreCase);
            // The element's HTML is the failure message, so a missing link shows the markup that
            // was searched.
            Assert.True(link.Success, html);
            Browser.Navigate(link.Groups[1].Value);
        }

        private static string StyleSheet
        {
            get
            {
                // item takes its index by ref as an object, so the 0 is boxed into a variable to
                // pick the first style sheet.
                object first = 0;
                return ((mshtml.IHTMLStyleSheet)((mshtml.HTMLDocument)Browser.Document.DomDocument).styleSheets.item(ref first)).cssText;
            }
        }

        private static void Choose(Control comboBox, string item)
        {
            ComboBox list = Find<ComboBox>(comboBox, null);
            // FindStringExact gives -1 for an unknown item, and that clears the selection instead
            // of failing.
            list.SelectedIndex = list.FindStringExact(item);
        }

        private static ITemplate Template
        {
            // Valid only once a template is selected; before that, SelectedTemplate.Child has no
            // Simple template to resolve.
            get { return ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child); }
        }

        /// <summary>
        /// The generated site, content by file name (streams closed, as the update does).
        /// </summary>
        private static Dictionary<string, string> Generate()
        {
            Dictionary<string, string> site = new Dictionary<string, string>();
            // Returning true from the progress callback lets generation run to the end; the
            // cancellation test shows that false stops it.
            foreach (UploadFileInfo file in Template.GenerateWebsiteForUpload(progress => true))
            {
                // Disposing the reader closes each file's stream once it has been read. Add throws
                // if two files share a name.
                using (StreamReader reader = new StreamReader(file.fileStream))
                {
                    site.Add(file.fileName, reader.ReadToEnd());
                }
            }
            return site;
        }

        /// <summary>
        /// "Change the website template".
        /// </summary>
        private void ChooseSimpleTemplate()
        {
            // Picks "Simple" in the wizard's list and finishes.
            WizardTestSupport.Show(() => new ChooseTemplateWizard());
            Find<ListView>(ShowBody(), null).FindItemWithText("Simple").Selected = true;
            // Pending window messages are processed so that the list's selection is handled before
            // Finish is clicked.
            Application.DoEvents();
            Controller.FinishClicked();
        }

        /// <summary>
        /// Rex (with a picture), his son Pup, and a news entry, all on the website.
        /// </summary>
        private void AddKennel()
        {
            // Everything is made in one version and committed together.
            DataController.EntityController.BeginNewVersion();
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            _rex = DataStore.Dogs.CreateEntity();
            _rex.RegisteredName.Value = "Rex";
            _rex.ShowOnWebsite.Value = true;
            Picture photo = DataStore.Pictures.CreateEntity();
            photo.OriginalFileData.Value = Jpeg();
            DogPicture picture = DataStore.DogPictures.CreateEntity();
            picture.Dog.Relate(_rex.DogPictures);
            picture.Picture.Relate(photo.PictureDogPictures);
            // Both the picture and the link hold JPEG data; the dog page refers to the link's
            // file.
            picture.EditedFileData.Value = Jpeg();
            _picture = picture.Id + ".jpg";
            _pup = DataStore.Dogs.CreateEntity();
            _pup.RegisteredName.Value = "Pup";
            _pup.ShowOnWebsite.Value = true;
            _pup.Sire.Relate(_rex.Offspring);
            _news = DataStore.Journal.CreateEntity();
            _news.JournalSubject.Value = "New litter";
            _news.JournalEntry.Value = "Six pups";
            _news.DateTime.Value = new DateTime(2024, 5, 1);
            DataController.EntityController.CommitCurrentVersion();
        }

        /// <summary>
        /// A blank bitmap saved as JPEG. The default 40x30 size is what the aspect-ratio check in
        /// the picture test works from.
        /// </summary>
        internal static byte[] Jpeg(int width = 40, int height = 30)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ChoosingTheTemplate_KeepsItsSettings_AndShowsItsFrontPage()
        {
            AddKennel();
            ChooseSimpleTemplate();
            // With the Simple template chosen, the preview opens on the front page.
            Assert.Equal("indexslideshow.htm", Page);
            Assert.Equal("Spotted Acres", Text("websiteDesc"));
            Assert.Contains("Rex", Text("dogs"));

            // Reopening shows that the template choice and its default settings were saved to the
            // file.
            WizardTestSupport.Reopen(_file);
            Assert.Equal(typeof(SimpleTemplate).FullName, DataStore.WebSiteSettings.SelectedTemplate.Child.ClassName.Value);
            Assert.True(SimpleTemplateDataStore.WebSiteSettings.ShowDob.Value);
        }

        [Fact]
        public void AddingADog_ShowsItsNameOnTheDogPage()
        {
            // No kennel is added, so the new dog is the only one on the page.
            ChooseSimpleTemplate();
            AddDogWizard wizard = WizardTestSupport.Show(() => new AddDogWizard());
            // Values set on the wizard's dog show up in the preview without any commit.
            wizard.Dog.ShowOnWebsite.Value = true;
            wizard.Dog.RegisteredName.Value = "Lucky Star";
            Assert.Equal("dog.htm", Page);
            Assert.Equal("Lucky Star", Text("RegisteredName"));
        }

        [Fact]
        public void AdjustPicture_TheCustomSizeIsSavedAsTheNewLinksEditedPicture()
        {
            AddKennel();
            ChooseSimpleTemplate();
            Picture photo = _rex.DogPictures.Values.Single().Picture.Child;
            DogPicture link = null;
            // As a picture list wizard does: the link is made, then its size is adjusted.
            WizardTestSupport.Show(() =>
            {
                link = DataStore.DogPictures.CreateEntity();
                link.EditedFileData.Value = photo.OriginalFileData.Value;
                link.Dog.Relate(_rex.DogPictures);
                link.Picture.Relate(photo.PictureDogPictures);
                return new AdjustPictureDimensionsWizard<DogPicture, Dog>(link);
            });
            ChoosePictureDimensionsWizardStep<DogPicture, Dog> choose = WizardTestSupport.Step<ChoosePictureDimensionsWizardStep<DogPicture, Dog>>();
            // Picks the option that changes the dimensions, so that Next leads to the width and
            // height step.
            choose.SelectedOption = choose.ChangeDimensionsOptions;
            Controller.NextClicked();
            // The 40x30 picture keeps its aspect ratio: a width of 20 makes it 20x15.
            Find<NumericUpDown>(Find<Control>(ShowBody(), "WidthLabeledBindableIntegerPicker"), null).Value = 20;
            Controller.FinishClicked();

            // The link is read back by Id from the reopened file, so the size that was checked is
            // the one that was saved.
            WizardTestSupport.Reopen(_file);
            using (Image edited = Image.FromStream(new MemoryStream(DataStore.DogPictures.Entities[link.Id].EditedFileData.Value)))
            {
                Assert.Equal(new Size(20, 15), edited.Size);
            }
        }

        [Fact]
        public void LinksLeadToTheDogPedigreeNewsAndFrontPages()
        {
            AddKennel();
            ChooseSimpleTemplate();
            // Follows links the way a visitor would: from the dog list to Pup's page, then to the
            // pedigree, the news and back home.
            ClickLink("dogs", "Pup");
            Assert.Equal("Pup", Text("RegisteredName"));
            // Pup's only parent is Rex, through the Sire link made in AddKennel.
            Assert.Equal("Parents: Rex", Text("parDisp"));
            ClickLink("DogPedigree", "Pedigree");
            Assert.Equal("pedigree.html", Page);
            Assert.Equal("Rex", Text("currentSire"));
            ClickLink("navigation", "News");
            Assert.Equal("New litter", Text("JournalSubject" + _news.Id));
            ClickLink("navigation", "Home");
            Assert.Equal("indexslideshow.htm", Page);
        }

        [Fact]
        public void NewsAndKennelInformationWizards_ShowWhatTheyEdit()
        {
            ChooseSimpleTemplate();
            WizardTestSupport.Show(() => new JournalWizard());
            Assert.Equal("news.htm", Page);
            // Opening the journal wizard creates the single entry it edits.
            Journal journal = Assert.Single(DataStore.Journal.Entities.Values);
            journal.JournalSubject.Value = "New litter";
            // The preview shows the subject as soon as it is set, in an element whose id ends with
            // the entry's Id.
            Assert.Equal("New litter", Text("JournalSubject" + journal.Id));
            Controller.FinishClicked();
            WizardTestSupport.Show(() => new EditKennelInformationWizard());
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            Assert.Equal("Spotted Acres", Text("websiteDesc"));
        }

        [Fact]
        public void StyleWizard_ChangesAreStored_ShownInThePreview_AndGenerated()
        {
            ChooseSimpleTemplate();
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            // The layout choice changes which page the preview shows.
            Choose(ShowBody(), "Single Picture");
            Assert.Equal("index.htm", Page);
            NextTo<DogMenuFontWizardStep>();
            Choose(((FontWizardBody)ShowBody()).FontColorLabeledBindableComboBox, "Red");
            Assert.Equal("webSiteSettings.htm", Page);
            // Choosing "Red" appears in the preview's style sheet as #ff0000 on the dog menu
            // headings.
            Assert.Matches(@"#dogs h2\s*\{[^}]*COLOR: #ff0000", StyleSheet);
            NextTo<MenuAlignmentWizardStep>();
            Choose(((AlignmentWizardBody)ShowBody()).AlignmentLabeledBindableComboBox, "Left");
            Assert.Matches(@"#navigation\s*\{[^}]*LEFT: -182px", StyleSheet);
            NextTo<DataToShowWizardStep>();
            Find<CheckBox>(ShowBody(), "ShowDobBindableCheckBox").Checked = false;
            // Unchecking the date of birth hides the DOB heading through the style sheet.
            Assert.Matches(@"h2#DOB\s*\{\s*DISPLAY: none", StyleSheet);
            Controller.FinishClicked();

            // The stored settings and the generated screen.css both keep the wizard's choices
            // after reopening.
            WizardTestSupport.Reopen(_file);
            SimpleTemplateWebSiteSettings settings = SimpleTemplateDataStore.WebSiteSettings;
            Assert.Equal(SimpleTemplateWebSiteSettings.Color.Red, settings.DogMenuFontColor.Value);
            Assert.Equal(Alignment.Left, settings.MenuAlignment.Value);
            Assert.False(settings.ShowDob.Value);
            Assert.Matches(@"#dogs h2\s*\{[^}]*COLOR: #ff0000", Generate()["screen.css"]);
        }

        [Fact]
        public void GenerateWebsiteForUpload_GivesThePagesOfEachDog_ThePicture_AndTheStylesheet()
        {
            AddKennel();
            ChooseSimpleTemplate();
            Dictionary<string, string> site = Generate();
            // Subset allows more files than those listed. Each dog shown on the site gets a GUID
            // page and a PEDIG page named by its Id.
            Assert.Subset(new HashSet<string>(site.Keys), new HashSet<string> { "index.html", "MENU.news.html", "screen.css", _picture,
                "GUID." + _rex.Id + ".html", "PEDIG." + _rex.Id + ".html", "GUID." + _pup.Id + ".html", "PEDIG." + _pup.Id + ".html" });
            foreach (Dog dog in new Dog[] { _rex, _pup })
            {
                Assert.Contains(">" + dog.RegisteredName.Value + "<", site["GUID." + dog.Id + ".html"]);
                Assert.Contains(">" + dog.RegisteredName.Value + "<", site["PEDIG." + dog.Id + ".html"]);
            }
            Assert.Contains("src=\"" + _picture + "\"", site["GUID." + _rex.Id + ".html"]);
            // The original photo is also generated under its own Id and listed in data.xml,
            // separately from the link's edited copy.
            string photo = DataStore.Pictures.Entities.Values.Single().Id + ".jpg";
            Assert.Contains("name=\"" + photo + "\"", site["data.xml"]);
            Assert.Contains(photo, site.Keys);
            Assert.Contains("New litter", site["MENU.news.html"]);
            Assert.Contains(">Spotted Acres</title>", site["index.html"]);
            Assert.DoesNotContain(site.Values, page => page.Contains("internal://"));
        }

        [Fact]
        public void GenerateWebsiteForUpload_ShrinksANewsPictureToTheNewsPageBounds()
        {
            AddKennel();
            DataController.EntityController.BeginNewVersion();
            JournalPicture picture = DataStore.JournalPictures.CreateEntity();
            picture.Parent.Relate(_news.JournalPictures);
            // A 400x300 picture is larger than the bounds the test checks.
            picture.EditedFileData.Value = Jpeg(400, 300);
            DataController.EntityController.CommitCurrentVersion();
            ChooseSimpleTemplate();
            List<UploadFileInfo> site = Template.GenerateWebsiteForUpload(progress => true);
            // Every stream is disposed before the picture is read; MemoryStream.ToArray still
            // returns the contents of a closed stream.
            site.ForEach(f => f.fileStream.Dispose());
            using (Image image = Image.FromStream(new MemoryStream(((MemoryStream)site.Single(f => f.fileName == picture.Id + ".jpg").fileStream).ToArray())))
            {
                Assert.InRange(image.Width, 1, 327);
                Assert.InRange(image.Height, 1, 280);
            }
        }

        [Fact]
        public void ADogNotOnTheWebsite_GetsNoPages_AndNoLinks()
        {
            AddKennel();
            DataController.EntityController.BeginNewVersion();
            // The new dog never has ShowOnWebsite set, and the test expects it to get no page.
            Dog hidden = DataStore.Dogs.CreateEntity();
            hidden.RegisteredName.Value = "Shy";
            hidden.Sire.Relate(_rex.Offspring);
            // The news text links to the hidden dog's page, and the generated news must keep the
            // words without the link.
            _news.JournalEntry.Value = "<a href=\"GUID." + hidden.Id + ".html\">Shy</a> is born";
            DataController.EntityController.CommitCurrentVersion();
            ChooseSimpleTemplate();
            Dictionary<string, string> site = Generate();
            Assert.DoesNotContain(site.Keys, name => name.Contains(hidden.Id.ToString()));
            Assert.DoesNotContain(site.Values, page => page.Contains("GUID." + hidden.Id));
            // Shy's name still appears on Rex's page, as text without a link.
            Assert.Contains("Shy", site["GUID." + _rex.Id + ".html"]);
            Assert.Contains("Shy is born", site["MENU.news.html"]);
        }

        [Fact]
        public void UpdateTheWebsite_UploadsTheGeneratedSiteToTheServerTheUploadSettingsName()
        {
            AddKennel();
            ChooseSimpleTemplate();
            DataController.EntityController.BeginNewVersion();
            UploadSettings upload = DataStore.UploadSettings;
            upload.HostType.Value = UploadSettings.UploadHostType.FtpServer;
            upload.FtpServer.Value = _server.Server;
            upload.FtpUserName.Value = FtpServerFixture.UserName;
            upload.FtpPassword.Value = FtpServerFixture.Password;
            upload.FtpRootDirectory.Value = "simple";
            DataController.EntityController.CommitCurrentVersion();
            // The upload root named in the settings is created under the server's home folder
            // before the upload starts.
            string site = Path.Combine(_server.Home, "simple");
            Directory.CreateDirectory(site);

            WizardTestSupport.Show(() => new UpdateWebsiteSetupWizard());
            Controller.NextClicked();
            ShowBody();
            // The upload runs while the wizard stays on its own step, so messages are pumped for
            // up to 60 seconds until the complete step appears.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!(Controller.ActiveStep is UpdateWebsiteCompleteWizardStep) && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // If the 60 seconds run out, the active step is not the complete step and this assert
            // fails.
            Assert.IsType<UpdateWebsiteCompleteWizardStep>(Controller.ActiveStep);
            Assert.Subset(new HashSet<string>(Directory.GetFiles(site).Select(Path.GetFileName)), new HashSet<string> {
                "index.html", "MENU.news.html", "screen.css", _picture, "GUID." + _rex.Id + ".html", "PEDIG." + _pup.Id + ".html" });
            Assert.Contains("Rex", File.ReadAllText(Path.Combine(site, "GUID." + _rex.Id + ".html")));
        }

        [Fact]
        public void CancellingThroughTheProgressCallback_ReturnsNothing()
        {
            AddKennel();
            ChooseSimpleTemplate();
            int calls = 0;
            // The callback returns true on calls 1 and 2 and false on call 3. Generation then
            // stops, returns null and makes no further call, which gives exactly 3 calls.
            Assert.Null(Template.GenerateWebsiteForUpload(progress => ++calls < 3));
            Assert.Equal(3, calls);
        }
    }
}
