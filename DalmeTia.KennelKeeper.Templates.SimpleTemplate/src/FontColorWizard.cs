/*
 * Builds the top-level "Fonts and Colors" wizard by adding child wizards in a fixed order. The
 * background wizard comes first, followed by the menu, dog page, border color, pedigree page,
 * front page and journal wizards. Every child after BackgroundWizard receives the one settings
 * entity read here from SimpleTemplateDataStore, so they all edit the same object.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class FontColorWizard : ParentWizard
    {
        public FontColorWizard()
        {
            this.Children.Add(new BackgroundWizard());

            // WebSiteSettings uses the registered store, so RegisterDataStores must have run
            // before this constructor. If the store holds no entity yet, this is null and every
            // child below receives null.
            SimpleTemplateWebSiteSettings entity = SimpleTemplateDataStore.WebSiteSettings;

            this.Children.Add(new MenuFontWizard(entity));

            this.Children.Add(new DogMenuFontWizard(entity));
            this.Children.Add(new DogLinkFontWizard(entity));
            this.Children.Add(new DogListFontWizard(entity));
            this.Children.Add(new BodyTextFontWizard(entity));
            this.Children.Add(new DogTitleFontWizard(entity));
            this.Children.Add(new BorderColorWizard(entity));

            this.Children.Add(new PedigreePageLinkFontWizard(entity));

            this.Children.Add(new FrontPageTextFontWizard(entity));
            this.Children.Add(new FrontPageLinkFontWizard(entity));

            this.Children.Add(new JournalTitleFontWizard(entity));
            this.Children.Add(new JournalDateFontWizard(entity));
            this.Children.Add(new JournalEntryFontWizard(entity));
            this.Children.Add(new JournalLinkFontWizard(entity));
        }

        public override string OutlineText
        {
            get { return "Fonts and Colors"; }
        }
    }
}
