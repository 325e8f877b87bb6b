/*
 * Defines the categorized site template and the wizards and steps that edit its fonts and
 * alignment. Each FontWizard subclass names one outline entry. Its GetFirstStep builds a matching
 * step around the same CategorizedTemplateWebSiteSettings entity, so all these wizards edit one
 * shared settings object. Each FontWizardStep subclass points its screen at one trio of entity
 * fields (font, color, size) and adds a default color, a default font family and help tips.
 * CategorizedTemplate builds one handler object in its constructor and sends upload generation,
 * the app-exit notice and handler lookup through it, while data-store setup goes to the static
 * CategorizedTemplateDataStore.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Drawing;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;


namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Wizard for the news text; the Journal-named types here back the entries whose labels and
    /// titles say news.
    /// </summary>
    public sealed class JournalEntryFontWizard : FontWizard
    {
        public JournalEntryFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        /// <summary>
        /// Builds a new step on each call and passes along this wizard's Entity, so every step it
        /// starts edits the settings object given to the constructor.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new JournalEntryFontWizardStep( Entity );
        }

        /// <summary>
        /// Outline label for this wizard; it reads News where the class name reads Journal, so
        /// search by the label text when matching the screen to the code.
        /// </summary>
        public override string OutlineText
        {
            get
            {
                return "News Text";
            }
        }
    }

    /// <summary>
    /// Wizard for links inside the news text; it starts JournalLinkFontWizardStep, which is defined
    /// further down.
    /// </summary>
    public sealed class JournalLinkFontWizard : FontWizard
    {
        public JournalLinkFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new JournalLinkFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "News Links";
            }
        }
    }

    /// <summary>
    /// Step for the website title. Its tips state that the title color also sets the selected menu
    /// color on all pages.
    /// </summary>
    public sealed class TitleFontWizardStep : FontWizardStep
    {
        public TitleFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the website title and the selected menu color";
            }
        }

        /// <summary>
        /// Font, FontColor and FontSize give the base step the entity's three title fields;
        /// returning a different entity field here would make this screen edit that setting
        /// instead.
        /// </summary>
        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.TitleFont;
            }
        }


        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.TitleFontColor;
            }
        }


        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.TitleFontSize;
            }
        }


        /// <summary>
        /// Color.FromArgb with three arguments gives an opaque color with alpha 255; the dog title,
        /// news title and news link steps return the same triple.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 255, 0 );
            }
        }

        /// <summary>
        /// Keeps the size and style of baseFont and changes only the family, so a 10pt bold base
        /// font yields 10pt bold Trebuchet MS.
        /// </summary>
        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Trebuchet MS", baseFont.Size, baseFont.Style );
        }

        /// <summary>
        /// Builds a new list and new Tip objects on each read, so a caller that changes the
        /// returned list does not affect later reads. Tip bodies are HTML fragments held in
        /// verbatim strings.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the title settings control?", 
@"<p>The title settings control the color, size and font for the website title (kennel name). The title color also affects the selected menu's color. These settings affect all pages.</p>"),
                        new Tip( "Why does the color affect the selected menu?", 
@"<p>The website title color affects the selected menu's color for aesthetic purposes. This is applied to all pages.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Wizard labelled "Dog Text"; despite the BodyText name its outline entry refers to dog text.
    /// </summary>
    public sealed class BodyTextFontWizard : FontWizard
    {
        public BodyTextFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new BodyTextFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Dog Text";
            }
        }
    }

    /// <summary>
    /// Wizard for links on dog pages, labelled "Dog Page Links".
    /// </summary>
    public sealed class BodyTextLinkFontWizard : FontWizard
    {
        public BodyTextLinkFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new BodyTextLinkFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Dog Page Links";
            }
        }
    }

    /// <summary>
    /// Wizard for front page links; like the other FontWizard subclasses it differs only in the
    /// step it starts and its label.
    /// </summary>
    public sealed class FrontPageLinkFontWizard : FontWizard
    {
        public FrontPageLinkFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new FrontPageLinkFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Front Page Links";
            }
        }
    }

    /// <summary>
    /// Wizard for the pedigree page; its label names the page, not links, although the step it
    /// starts is the link step.
    /// </summary>
    public sealed class PedigreePageLinkFontWizard : FontWizard
    {
        public PedigreePageLinkFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new PedigreePageLinkFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Pedigree Page";
            }
        }
    }

    /// <summary>
    /// Selected and non-selected dogs in the list get separate wizards, so each state can have its
    /// own font settings.
    /// </summary>
    public sealed class DogListSelectedFontWizard : FontWizard
    {
        public DogListSelectedFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogListSelectedFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Selected Dog In List";
            }
        }
    }

    public sealed class DogListNonSelectedFontWizard : FontWizard
    {
        public DogListNonSelectedFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogListNonSelectedFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Non-Selected Dogs In List";
            }
        }
    }

    /// <summary>
    /// Font wizard for the menu; MenuAlignmentWizard uses the same "Menu" label, so only the class
    /// tells the two apart.
    /// </summary>
    public sealed class MenuFontWizard : FontWizard
    {
        public MenuFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new MenuFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Menu";
            }
        }
    }

    /// <summary>
    /// Template entry point that ties together the settings wizard type, data stores, default data
    /// and the upload handlers.
    /// </summary>
    public class CategorizedTemplate : TemplateBase
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, so any state the handler keeps is
        /// shared by upload generation, the exit notice and GetHandlers.
        /// </summary>
        private IHandlers catTemplateHandlers;

        public CategorizedTemplate()
        {
            catTemplateHandlers = new HandleCategorziedTemplateWizardChange();
        }

        public override string DisplayName
        {
            get
            {
                return "Categorized";
            }
        }

        public override string Description
        {
            get
            {
                return "This template lists the dogs under customizable categories";
            }
        }

        /// <summary>
        /// Returns the wizard's type, not an instance, so the caller decides when to construct it.
        /// </summary>
        public override Type TemplateConfigurationWizardType
        {
            get
            {
                return typeof( WebSiteSettingsWizard );
            }
        }

        /// <summary>
        /// Passes straight to the static CategorizedTemplateDataStore; neither this nor
        /// CreateDefaultData keeps state on the template object.
        /// </summary>
        public override void RegisterDataStores( EntityController entityController )
        {
            CategorizedTemplateDataStore.RegisterDataStores( entityController );
        }

        public override void CreateDefaultData()
        {
            CategorizedTemplateDataStore.CreateDefaultData();
        }

        /// <summary>
        /// Returns null for every dog, so this template offers no per-dog settings wizard.
        /// </summary>
        public override Wizard GetDogSettingsWizard( Dog dog )
        {
            return null;
        }

        /// <summary>
        /// Passes the progress callback through unchanged; the returned file list comes entirely
        /// from the handler object.
        /// </summary>
        public override List<UploadFileInfo> GenerateWebsiteForUpload( GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack )
        {
            return catTemplateHandlers.GenerateFilesForUpload( generateWebsiteForUploadProgressCallBack );
        }


        /// <summary>
        /// Sends the exit notice to the same handler instance that generates uploads.
        /// </summary>
        public override void NotifyAppExit()
        {
            catTemplateHandlers.NotifyAppExit();
        }

        /// <summary>
        /// Exposes the handler built in the constructor, the same instance the upload and exit
        /// methods use.
        /// </summary>
        public override IHandlers GetHandlers
        {
            get
            {
                return catTemplateHandlers;
            }
        }
    } 

    /// <summary>
    /// Wizard for links on the category page, labelled "Category Links".
    /// </summary>
    public sealed class CategoryPageLinkFontWizard : FontWizard
    {
        public CategoryPageLinkFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new CategoryPageLinkFontWizardStep( Entity );
        }


        public override string OutlineText
        {
            get
            {
                return "Category Links";
            }
        }
    }

    /// <summary>
    /// Its label names both the title and the selected menu color, matching the tips of
    /// TitleFontWizardStep, which it starts.
    /// </summary>
    public sealed class TitleFontWizard : FontWizard
    {
        public TitleFontWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new TitleFontWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Title/Selected Menu Color";
            }
        }
    }

    /// <summary>
    /// Step for the dog's name on the dog page, bound to the entity's DogTitle fields.
    /// </summary>
    public sealed class DogTitleFontWizardStep : FontWizardStep
    {
        public DogTitleFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the dog title";
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.DogTitleFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.DogTitleFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.DogTitleFontSize;
            }
        }


        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 255, 0 );
            }
        }

        /// <summary>
        /// Same pattern as the other steps: size and style come from baseFont and only the family
        /// becomes Courier New.
        /// </summary>
        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Courier New", baseFont.Size, baseFont.Style );
        }

        /// <summary>
        /// A single tip; per its text these settings affect only the dog page.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the dog title settings control?", 
@"<p>The dog title settings control the color, size and font for the dog's name. These settings only affect the dog page.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Step for news titles, bound to the entity's JournalTitle fields.
    /// </summary>
    public sealed class JournalTitleFontWizardStep : FontWizardStep
    {
        public JournalTitleFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the news title";
            }
        }

        /// <summary>
        /// Pointing these three properties at other entity fields would change what this screen
        /// edits without any other change here.
        /// </summary>
        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalTitleFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalTitleFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalTitleFontSize;
            }
        }


        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 255, 0 );
            }
        }

        /// <summary>
        /// Uses the same default family as the dog title step.
        /// </summary>
        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Courier New", baseFont.Size, baseFont.Style );
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the news title settings control?", 
@"<p>The news title settings control the color, size and font of the news titles. These settings only affect the news page.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Step for news dates, bound to the entity's JournalDate fields.
    /// </summary>
    public sealed class JournalDateFontWizardStep : FontWizardStep
    {
        public JournalDateFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the news date";
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalDateFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalDateFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalDateFontSize;
            }
        }


        /// <summary>
        /// Opaque 204,204,204; the news text and category page text steps use the same default
        /// triple.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 204, 204 );
            }
        }

        /// <summary>
        /// Trebuchet MS family at the base font's size and style, matching the title step.
        /// </summary>
        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Trebuchet MS", baseFont.Size, baseFont.Style );
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the news date settings control?", 
@"<p>The news date settings control the color, size and font of the news dates. These settings only affect the news page.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Step for the news body text, started by JournalEntryFontWizard above.
    /// </summary>
    public sealed class JournalEntryFontWizardStep : FontWizardStep
    {
        public JournalEntryFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the news text";
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalEntryFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalEntryFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalEntryFontSize;
            }
        }


        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 204, 204 );
            }
        }

        /// <summary>
        /// Arial at the base font's size and style; the news link step uses the same family.
        /// </summary>
        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Arial", baseFont.Size, baseFont.Style );
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the news text settings control?", 
@"<p>The news text settings control the color, size and font for the news text. These settings only affect the news page.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Step for links in the news text, started by JournalLinkFontWizard.
    /// </summary>
    public sealed class JournalLinkFontWizardStep : FontWizardStep
    {
        public JournalLinkFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the news links";
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalLinkFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalLinkFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalLinkFontSize;
            }
        }


        /// <summary>
        /// Uses the same default triple as the title steps rather than the news text default.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 255, 0 );
            }
        }

        protected override Font CreateDefaultFont( Font baseFont )
        {
            return new Font( "Arial", baseFont.Size, baseFont.Style );
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the news links settings control?", 
@"<p>The news links settings control the color, size and font for the links in the news text. These settings only affect the news page.</p>" ),
                    };
            }
        }
    }

    /// <summary>
    /// Abstract base with no members of its own; it fixes EntityLeafWizard's entity type to
    /// CategorizedTemplateWebSiteSettings so alignment wizards receive the same settings object as
    /// the font wizards.
    /// </summary>
    public abstract class AlignmentWizard : EntityLeafWizard<CategorizedTemplateWebSiteSettings>
    {
        public AlignmentWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }
    }

    /// <summary>
    /// Only concrete alignment wizard here; it starts MenuAlignmentWizardStep with the shared
    /// entity.
    /// </summary>
    public sealed class MenuAlignmentWizard : AlignmentWizard
    {
        public MenuAlignmentWizard( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new MenuAlignmentWizardStep( Entity );
        }

        public override string OutlineText
        {
            get
            {
                return "Menu";
            }
        }
    }

    /// <summary>
    /// Step for the body text of the category page, bound to the entity's CategoryPageBodyText
    /// fields.
    /// </summary>
    public sealed class CategoryPageTextFontWizardStep : FontWizardStep
    {
        public CategoryPageTextFontWizardStep( CategorizedTemplateWebSiteSettings entity )
            : base( entity )
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the category page body text";
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.CategoryPageBodyTextFont;
            }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.CategoryPageBodyTextFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.CategoryPageBodyTextFontSize;
            }
        }


        /// <summary>
        /// Opaque 204,204,204, the same default triple as the news date and news text steps.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb( 204, 204, 204 );
            }
        }

        protected override Font CreateDefaultFont( Font baseFont )
        {
            // Lucida Grande at the base font's size and style.
            return new Font( "Lucida Grande", baseFont.Size, baseFont.Style );
        }

        /// <summary>
        /// Its tip states that category links are excluded; they have their own wizard,
        /// CategoryPageLinkFontWizard.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                    { 
                        new Tip( "What do the category page body text settings control?", 
@"<p>The category page body text settings control the color, size and font for the text in each category but not the links. These settings only affect the category page.</p>" ),
                    };
            }
        }
    }

}
