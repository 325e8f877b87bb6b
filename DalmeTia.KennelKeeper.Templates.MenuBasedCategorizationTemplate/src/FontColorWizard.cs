/*
 * Builds the "Fonts and Colors" parent wizard from a background wizard plus one font wizard for
 * each styled part of the site, added in a fixed order. Every font wizard edits the same settings
 * entity, which is fetched once.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class FontColorWizard: ParentWizard
    {
        public FontColorWizard()
        {
			// The background wizard is constructed without the settings entity, unlike the font
			// wizards below.
			Children.Add(new BackgroundWizard());

			// WebSiteSettings returns null when the store holds no entity, so the default data
			// must already exist when this wizard is built. One instance is shared so that every
			// child edits the same object.
			MenuBasedCategorizationWebSiteSettings settings = MenuBasedCategorizationDataStore.WebSiteSettings;

			Children.Add(new MenuFontWizard(settings));
			Children.Add(new TitleFontWizard(settings));
			Children.Add(new BodyTextFontWizard(settings));
			Children.Add(new DogTitleFontWizard(settings));
			Children.Add(new DogLinkFontWizard(settings));
			Children.Add(new FrontPageTextFontWizard(settings));
			Children.Add(new FrontPageDogLinkFontWizard(settings));
			Children.Add(new PedigreePageDogLinkFontWizard(settings));
			Children.Add(new CategoryPageTextFontWizard(settings));
			Children.Add(new CategoryPageDogListFontWizard(settings));
			Children.Add(new CategoryPageLinkFontWizard(settings));
			Children.Add(new CategoryPageTitleFontWizard(settings));
			Children.Add(new SidebarFontWizard(settings));
			Children.Add(new SidebarListFontWizard(settings));
			Children.Add(new JournalTitleFontWizard(settings));
			Children.Add(new JournalDateFontWizard(settings));
			Children.Add(new JournalEntryFontWizard(settings));
			Children.Add(new JournalLinkFontWizard(settings));
        }

        public override string OutlineText
        {
        	get { return "Fonts and Colors"; }
        }
    }
}
