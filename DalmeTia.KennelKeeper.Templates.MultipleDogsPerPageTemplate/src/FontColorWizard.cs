/*
 * Groups the background step and thirteen font steps (menus, titles, body text and links, dog
 * titles, pedigree links, front page, journal) under one "Fonts and Colors" parent wizard for this
 * template's website settings.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DataStore = DalmeTia.KennelKeeper.DataModel.DataStore;
using WebSiteSettings = DalmeTia.KennelKeeper.DataModel.WebSiteSettings;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class FontColorWizard : ParentWizard
    {
        public FontColorWizard()
            : base()
        {
            // The background wizard is added before the font wizards and, unlike them, gets no
            // settings argument.
            this.Children.Add(new BackgroundWizard());

            // The settings are read once, and this same reference is passed to every font wizard
            // below.
            MultipleDogsPerPageTemplateWebSiteSettings ws = MultipleDogsPerPageTemplateDataStore.WebSiteSettings;
            this.Children.Add(new MenuFontWizard(ws));
            this.Children.Add(new SelectedMenuFontWizard(ws));
            this.Children.Add(new TitleFontWizard(ws));
            this.Children.Add(new BodyTextFontWizard(ws));
            this.Children.Add(new BodyTextLinkFontWizard(ws));
            this.Children.Add(new DogTitleFontWizard(ws));
            this.Children.Add(new PedigreePageLinkFontWizard(ws));
            this.Children.Add(new FrontPageTextFontWizard(ws));
            this.Children.Add(new FrontPageLinkFontWizard(ws));
            this.Children.Add(new JournalTitleFontWizard(ws));
            this.Children.Add(new JournalDateFontWizard(ws));
            this.Children.Add(new JournalEntryFontWizard(ws));
            this.Children.Add(new JournalLinkFontWizard(ws));
        }

        public override string OutlineText
        {
            get { return "Fonts and Colors"; }
        }
    }
}
