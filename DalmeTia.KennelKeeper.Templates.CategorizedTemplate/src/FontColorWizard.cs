/*
 * Groups the template's font and colour wizards under one "Fonts and Colors" parent. It adds a
 * background wizard first, then one font wizard for each text area, each bound to the same site
 * settings entity. The children are added in the order in which they are listed.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class FontColorWizard : ParentWizard
    {
        public FontColorWizard()
        {
            Children.Add(new BackgroundWizard());

            // Read once and shared by every child. This is null if no settings entity has been
            // created yet, and that null is then passed to each child.
            CategorizedTemplateWebSiteSettings webSiteSettings = CategorizedTemplateDataStore.WebSiteSettings;

            Children.Add(new CategoryPageTextFontWizard(webSiteSettings));
            Children.Add(new CategoryPageLinkFontWizard(webSiteSettings));
            Children.Add(new MenuFontWizard(webSiteSettings));
            Children.Add(new TitleFontWizard(webSiteSettings));
            Children.Add(new BodyTextFontWizard(webSiteSettings));
            Children.Add(new BodyTextLinkFontWizard(webSiteSettings));
            Children.Add(new DogListSelectedFontWizard(webSiteSettings));
            Children.Add(new DogListNonSelectedFontWizard(webSiteSettings));
            Children.Add(new DogTitleFontWizard(webSiteSettings));
            Children.Add(new PedigreePageLinkFontWizard(webSiteSettings));
            Children.Add(new FrontPageTextFontWizard(webSiteSettings));
            Children.Add(new FrontPageLinkFontWizard(webSiteSettings));
            Children.Add(new JournalTitleFontWizard(webSiteSettings));
            Children.Add(new JournalDateFontWizard(webSiteSettings));
            Children.Add(new JournalEntryFontWizard(webSiteSettings));
            Children.Add(new JournalLinkFontWizard(webSiteSettings));
        }

        public override string OutlineText
        {
            get
            {
                return "Fonts and Colors";
            }
        }
    }
}
