/*
 * Tests the Multiple Dogs Per Page template. The constructor commits test data in one version:
 * categories Show and Pets, dogs Ace and Bo in Show and Cy in Pets, and a news entry. Every dog is
 * marked shown; Ace and Cy get a 60 by 40 JPEG as both the original Picture and the edited
 * DogPicture. The constructor then selects the template and finishes the wizard. The tests check
 * the preview pages, where a category's page lists all its dogs together, a font colour set in the
 * style wizard, and the generated files with pictures and slideshow data. The last test hides Cy
 * and switches to a single-picture front page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Templates.MenuBasedCategorization;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The Multiple Dogs Per Page template, chosen with the template wizard, with three dogs in two
    /// categories (Ace and Bo in "Show", Cy in "Pets"), a picture of Ace and Cy, and a news entry.
    /// </summary>
    [Collection("DataStore")]
    public class MultipleDogsPerPageTemplateTests : WizardTestBase
    {
        private readonly Dog _ace, _bo, _cy;

        public MultipleDogsPerPageTemplateTests()
        {
            DataController.EntityController.BeginNewVersion();
            DogCategory show = CreateCategory("Show");
            DogCategory pets = CreateCategory("Pets");
            _ace = CreateDog("Ace", show, true);
            _bo = CreateDog("Bo", show, false);
            _cy = CreateDog("Cy", pets, true);
            Journal news = DataStore.Journal.CreateEntity();
            news.JournalSubject.Value = "New litter";
            news.JournalEntry.Value = "Six pups";
            DataController.EntityController.CommitCurrentVersion();

            WizardTestSupport.Show(() => new ChooseTemplateWizard());
            foreach (ListViewItem item in Find<ListView>(ShowBody(), null).Items)
            {
                // Every item is set, so only the item whose text matches exactly stays selected
                // and any earlier selection is cleared.
                item.Selected = item.Text == "Multiple Dogs Per Page";
            }
            Application.DoEvents();
            Controller.FinishClicked();
        }

        private static DogCategory CreateCategory(string name)
        {
            DogCategory category = DataStore.DogCategories.CreateEntity();
            category.Name.Value = name;
            return category;
        }

        private static Dog CreateDog(string name, DogCategory category, bool withPicture)
        {
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            // The third parameter decides only whether a picture is added; every dog created here
            // is shown on the website.
            dog.ShowOnWebsite.Value = true;
            dog.Category.Relate(category.Members);
            if (withPicture)
            {
                // Each picture is two entities: a Picture holding the original data and a
                // DogPicture holding the edited data. The DogPicture is related to both the dog
                // and the Picture, and both carry the same 60 by 40 JPEG.
                Picture picture = DataStore.Pictures.CreateEntity();
                picture.OriginalFileData.Value = SimpleTemplateTests.Jpeg(60, 40);
                DogPicture dogPicture = DataStore.DogPictures.CreateEntity();
                dogPicture.EditedFileData.Value = SimpleTemplateTests.Jpeg(60, 40);
                dogPicture.Dog.Relate(dog.DogPictures);
                dogPicture.Picture.Relate(picture.PictureDogPictures);
            }
            return dog;
        }

        private static WebBrowser Browser
        {
            get { return (WebBrowser)WizardTestSupport.Preview.Controls[0]; }
        }

        private static Dictionary<string, string> Generate()
        {
            ITemplate template = ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child);
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (UploadFileInfo file in template.GenerateWebsiteForUpload(delegate(double done) { return true; }))
            {
                // Each file's stream is read whole, and the using block disposes the reader
                // afterwards.
                using (StreamReader reader = new StreamReader(file.fileStream))
                {
                    files.Add(file.fileName, reader.ReadToEnd());
                }
            }
            return files;
        }

        private static string Text(string id)
        {
            return Browser.Document.GetElementById(id).InnerText;
        }

        private static string PreviewStyleSheet()
        {
            object first = 0;
            return ((mshtml.IHTMLStyleSheet)((mshtml.HTMLDocument)Browser.Document.DomDocument).styleSheets.item(ref first)).cssText;
        }

        [Fact]
        public void ChoosingTheTemplate_KeepsItsSettings_AndShowsItsFrontPageWithACategoryMenu()
        {
            Assert.NotNull(MultipleDogsPerPageTemplateDataStore.WebSiteSettings);
            Assert.Equal(typeof(MultipleDogsPerPageTemplate).FullName, DataStore.WebSiteSettings.SelectedTemplate.Child.ClassName.Value);
            Assert.EndsWith("MultipleDogsPerPage/indexSlideShow.htm", Browser.Url.OriginalString);
            Assert.Contains("Pets", Text("categoryMenu"));
            Assert.Contains("Show", Text("categoryMenu"));
        }

        [Fact]
        public void DogWizard_ShowsTheDogsOfItsCategoryTogetherOnOnePage()
        {
            WizardTestSupport.Show(() => new EditDogWizard(_bo));
            Assert.EndsWith("dog.htm", Browser.Url.OriginalString);
            // Bo's dog page holds every dog of Show, Ace and Bo, and nothing of Cy from Pets.
            string content = Browser.Document.GetElementById("content").InnerHtml;
            Assert.Contains(">Ace</h1>", content);
            Assert.Contains(">Bo</h1>", content);
            Assert.DoesNotContain("Cy", content);
        }

        [Fact]
        public void KennelInformationWizard_ShowsTheNameAsTyped_AndEachCategoryOnce()
        {
            WizardTestSupport.Show(() => new EditKennelInformationWizard());
            DataStore.KennelInformation.KennelName.Value = "Spotted Acres";
            Assert.Equal("Spotted Acres", Text("header"));
            // Splitting on "<li" gives one more piece than there are items. For example,
            // "x<li>a<li>b" gives 3 pieces, so 3 here means two menu items, one per category.
            Assert.Equal(3, Browser.Document.GetElementById("categoryMenu").InnerHtml.Split(new string[] { "<li" }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void ClicksOnTheCategoryMenu_PedigreeAndNewsLinks_ShowThosePages()
        {
            // A category's menu link points to a GUID page of a dog in it; Pets holds only Cy, so
            // its link is Cy's page.
            string category = "internal://GUID." + _cy.Id + ".html";
            Assert.Contains(category + "\">Pets", Browser.Document.GetElementById("categoryMenu").InnerHtml);
            Browser.Navigate(category);
            Assert.Equal("Cy", Text("regDogName"));

            Browser.Navigate("internal://PEDIG." + _cy.Id + ".html");
            Assert.EndsWith("pedigree.htm", Browser.Url.OriginalString);
            Assert.Equal("Cy", Text("current"));

            Browser.Navigate("internal://MENU.news.html");
            // Assert.Single also checks that the constructor's news entry is the only journal
            // entity.
            Journal news = Assert.Single(DataStore.Journal.Entities.Values);
            Assert.Equal("New litter", Text("JournalSubject" + news.Id));
        }

        [Fact]
        public void StyleWizard_ChangesThePreviewedAndTheGeneratedStylesheet()
        {
            WizardTestSupport.Show(() => new WebsiteStyleLayoutWizard());
            NextTo<TitleFontWizardStep>();
            // The colour combo is searched for only inside the font body's
            // FontColorLabeledBindableComboBox, not anywhere in the step.
            ComboBox color = Find<ComboBox>(((FontWizardBody)ShowBody()).FontColorLabeledBindableComboBox, null);
            color.SelectedIndex = color.FindStringExact("Red");
            // Selecting the item writes straight to the stored TitleFontColor before Finish is
            // clicked.
            Assert.Equal(MultipleDogsPerPageTemplateWebSiteSettings.Color.Red, MultipleDogsPerPageTemplateDataStore.WebSiteSettings.TitleFontColor.Value);
            Assert.EndsWith("webSiteSettings.htm", Browser.Url.OriginalString);
            // The expected text uses \r between the selector, the brace and the declaration, as in
            // the style sheet's cssText. The generated style.css must match the same text.
            Assert.Contains("#header\r{\rCOLOR: #ff0000;", PreviewStyleSheet());
            Controller.FinishClicked();

            Assert.Contains("#header\r{\rCOLOR: #ff0000;", Generate()["style.css"]);
        }

        [Fact]
        public void GenerateWebsiteForUpload_ReturnsEveryPage_ThePictures_AndTheSlideshowData()
        {
            Dictionary<string, string> files = Generate();

            string acePage = "GUID." + _ace.Id + ".html", boPage = "GUID." + _bo.Id + ".html";
            // XOR requires exactly one page for the Show category, named after either Ace or Bo;
            // the test does not fix which one.
            Assert.True(files.ContainsKey(acePage) ^ files.ContainsKey(boPage));
            string showPage = files.ContainsKey(acePage) ? acePage : boPage;
            // The front page links the category name to that one page.
            Assert.Contains("href=\"" + showPage + "\">Show</a>", files["index.html"]);
            Assert.Contains(">Ace</h1>", files[showPage]);
            Assert.Contains(">Bo</h1>", files[showPage]);
            Assert.Contains(">Cy</h1>", files["GUID." + _cy.Id + ".html"]);
            foreach (Dog dog in new Dog[] { _ace, _bo, _cy })
            {
                // Every dog, including Bo who has no picture, gets a pedigree page with its name
                // as link text.
                Assert.Contains(">" + dog.RegisteredName.Value + "</a>", files["PEDIG." + dog.Id + ".html"]);
            }
            Assert.Contains("New litter", files["MENU.news.html"]);
            Assert.Contains("href=\"MENU.history.html\"", files["index.html"]);
            Assert.Contains("MENU.history.html", files.Keys);
            Assert.Contains("MENU.links.html", files.Keys);
            Assert.Contains("BODY", files["style.css"]);
            foreach (Dog dog in new Dog[] { _ace, _cy })
            {
                // Each pictured dog has exactly one DogPicture, generated as Id.jpg. The original
                // Picture is also generated as Id.jpg and listed in data.xml with width 60, height
                // 40 and the dog's name as caption.
                DogPicture picture = Assert.Single(dog.DogPictures.Values);
                Assert.Contains(picture.Id + ".jpg", files.Keys);
                string photo = picture.Picture.Child.Id + ".jpg";
                Assert.Contains("<file name=\"" + photo + "\" width=\"60\" height=\"40\" caption=\"" + dog.RegisteredName.Value + "\"", files["data.xml"]);
                Assert.Contains(photo, files.Keys);
            }
        }

        [Fact]
        public void HiddenDogAndSinglePictureFrontPage_LeaveOutTheDogsPagesAndTheSlideshow()
        {
            // Changes are made in a new committed version. With Cy hidden, Pets has no shown dog
            // and drops from the menu. The single-picture setting puts the FrontPagePicture on the
            // index page and leaves out data.xml.
            DataController.EntityController.BeginNewVersion();
            _cy.ShowOnWebsite.Value = false;
            DataStore.WebSiteSettings.FrontPageStyleSetting.Value = WebSiteSettings.FrontPageStyle.SinglePicture;
            FrontPagePicture front = DataStore.FrontPagePicture.CreateEntity();
            front.EditedFileData.Value = SimpleTemplateTests.Jpeg(60, 40);
            DataController.EntityController.CommitCurrentVersion();

            Dictionary<string, string> files = Generate();
            Assert.False(files.ContainsKey("GUID." + _cy.Id + ".html"));
            Assert.False(files.ContainsKey("PEDIG." + _cy.Id + ".html"));
            Assert.DoesNotContain(">Pets<", files["index.html"]);
            Assert.Contains("<img src=\"" + front.Id + ".jpg\"", files["index.html"]);
            Assert.Contains(front.Id + ".jpg", files.Keys);
            Assert.False(files.ContainsKey("data.xml"));
        }
    }
}
