/*
 * Plugs a "Multiple Dogs Per Page" template into the application: the assembly attribute names the
 * root template type, which passes data-store setup to MultipleDogsPerPageTemplateDataStore and
 * hands website generation and app-exit handling to one handlers object made in its constructor.
 * Three font wizard steps each tie one group of journal font, color and size fields on the
 * settings entity given to them to the base FontWizardStep. Each step also supplies a default
 * color and a Georgia default font. A leaf wizard opens with the data-to-show step.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

[assembly: DalmeTia.KennelKeeper.BusinessLogic.Template(typeof(DalmeTia.KennelKeeper.Templates.MenuBasedCategorization.MultipleDogsPerPageTemplate))]

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{

    /// <summary>
    /// This class provides steps for the font wizard for the journal date.
    /// </summary>
    public sealed class JournalDateFontWizardStep : FontWizardStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="entity">The entity from which we will retrieve the values.</param>
        public JournalDateFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        /// <summary>
        /// The user-facing text calls the journal "news", while the fields bound below are the
        /// JournalDate ones.
        /// </summary>
        public override string Title
        {
            get
            {
                return "Select the settings for the news date";
            }
        }

        /// <summary>
        /// Returns the entity's own JournalDateFont field, so the step works against the settings
        /// object given to the constructor.
        /// </summary>
        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return this.Entity.JournalDateFont;
            }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return this.Entity.JournalDateFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return this.Entity.JournalDateFontSize;
            }
        }

        /// <summary>
        /// Plain black; the three-argument FromArgb gives an alpha of 255, so the color is fully
        /// opaque.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb(0, 0, 0);
            }
        }

        /// <summary>
        /// Only the family changes: an 11 point bold base font becomes 11 point bold Georgia.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

		/// <summary>
		/// A new list is built on each read, so a caller that changes the returned list does not
		/// affect later reads.
		/// </summary>
		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>()
					{
                        new Tip("What do the news date settings control?", "<p>The news date settings control the color, size and font for the news dates. These settings only affect the news page.</p>"),
					};
			}
		}
    }

    /// <summary>
    /// This class provides steps for the font wizard for the journal entry.
    /// </summary>
    public sealed class JournalEntryFontWizardStep : FontWizardStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="entity">The entity from which we will retrieve the values.</param>
        public JournalEntryFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        /// <summary>
        /// As with the date step, the title and tip speak of news while the bound fields are the
        /// JournalEntry ones.
        /// </summary>
        public override string Title
        {
            get
            {
                return "Select the settings for the journal entry";
            }
        }

        /// <summary>
        /// Points the base step at the JournalEntry group of fields on the same settings entity.
        /// </summary>
        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return this.Entity.JournalEntryFont;
            }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return this.Entity.JournalEntryFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return this.Entity.JournalEntryFontSize;
            }
        }

        /// <summary>
        /// Entry text defaults to the same opaque black as the date.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb(0, 0, 0);
            }
        }

        /// <summary>
        /// Same rule as the date step: base size and style kept, family set to Georgia.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>()
					{
                        new Tip("What do the news text settings control?", "<p>The news text settings control the color, size and font for the news text. These settings only affect the news page.</p>"),
					};
			}
		}
    }

    /// <summary>
    /// This class provides steps for the font wizard for the journal links.
    /// </summary>
    public sealed class JournalLinkFontWizardStep : FontWizardStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="entity">The entity from which we will retrieve the values.</param>
        public JournalLinkFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get
            {
                return "Select the settings for the news links";
            }
        }

        /// <summary>
        /// Points the base step at the JournalLink group, the third set of journal fields on the
        /// entity.
        /// </summary>
        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return this.Entity.JournalLinkFont;
            }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return this.Entity.JournalLinkFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return this.Entity.JournalLinkFontSize;
            }
        }

        /// <summary>
        /// Mid gray, with 98 of 255 in each channel, so links stand apart from the black date and
        /// entry text.
        /// </summary>
        protected override Color DefaultColor
        {
            get
            {
                // The color for link to URLs.
                return Color.FromArgb(98, 98, 98);
            }
        }

        /// <summary>
        /// Links share the Georgia family with the date and entry, so only color sets them apart by
        /// default.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>()
					{
                        new Tip("What do the news links settings control?", "<p>The news links settings control the color, size and font for the links in the news text. These settings only affect the news page.</p>"),
					};
			}
		}
    }

    /// <summary>
    /// This wizard lets the user determine the data to show for the website.
    /// </summary>
    public sealed class DataToShowWizard : LeafWizard
    {
        /// <summary>
        /// Builds a new step on each call, so starting the wizard again does not reuse an earlier
        /// step's state.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new DataToShowWizardStep();
        }

        /// <summary>
        /// The label this wizard shows in the outline.
        /// </summary>
        public override string OutlineText
        {
            get
            {
                return "Data To Show";
            }
        }
    }

	/// <summary>
	/// This class represents the root of the template, it inherits from TemplateBase
	/// and thus has to provide implementations for all the virtual methods.
	/// </summary>
	public class MultipleDogsPerPageTemplate : TemplateBase
	{
        /// <summary>
        /// One handlers instance serves generation, exit notification and GetHandlers, so all three
        /// act on the same object and any state it holds.
        /// </summary>
        private IHandlers catTemplateHandlers;

        public MultipleDogsPerPageTemplate()
        {
            // The handler type named for menu-based categorization is used here, and it matches
            // the namespace this template lives in.
            this.catTemplateHandlers = new HandleMenuBasedCategorizationTemplateWizardChange();
        }

		public override string DisplayName
		{
			get 
			{ 
				return "Multiple Dogs Per Page";
			}
		}

		public override string Description
		{
			get 
			{ 
				return "This template groups the dogs in categories with all dogs in a category listed on one page";
			}
		}

		/// <summary>
		/// Returns the wizard's type rather than an instance of it.
		/// </summary>
		public override System.Type TemplateConfigurationWizardType
		{
			get 
			{ 
				return typeof(WebSiteSettingsWizard);
			}
		}

		/// <summary>
		/// Forwards the controller straight to the static registration on the data store.
		/// </summary>
		public override void RegisterDataStores(EntityController entityController)
		{
            MultipleDogsPerPageTemplateDataStore.RegisterDataStores(entityController);
		}

		public override void CreateDefaultData()
		{
            // Default data comes from the data store's static method, with nothing added here.
            MultipleDogsPerPageTemplateDataStore.CreateDefaultData();
        }

		/// <summary>
		/// This template offers no per-dog settings wizard, so every dog gets null.
		/// </summary>
		public override Wizard GetDogSettingsWizard(Dog dog)
		{
			return null;
		}

		/// <summary>
		/// The progress callback is passed on unchanged, and the returned upload list comes wholly
		/// from the handlers.
		/// </summary>
		public override List<UploadFileInfo> GenerateWebsiteForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
		{
            return this.catTemplateHandlers.GenerateFilesForUpload(generateWebsiteForUploadProgressCallBack);
		}

		public override void NotifyAppExit()
		{
            // Lets the shared handlers react to the application closing.
            this.catTemplateHandlers.NotifyAppExit();
		}

        /// <summary>
        /// Exposes the same instance made in the constructor, not a new one per read.
        /// </summary>
        public override IHandlers GetHandlers
        {
            get 
            {
                return this.catTemplateHandlers;
            }
        }
	}
}
