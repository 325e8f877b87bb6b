/*
 * Defines wizard steps and wizards for editing the look of a menu-based categorization website
 * template. Each step takes a MenuBasedCategorizationWebSiteSettings object and overrides members
 * of an alignment or font base step. The overrides name one group of bindable fields on that
 * object, give a title and help tips, and, for font steps, a default color and font. Each
 * FontWizard subclass returns an outline label and builds its first step from its own Entity, so
 * that step edits the same settings object. IWizardFactory lists methods that each return an
 * IPageHandler for a page or wizard.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Alignment step for the site title; the overrides below read from Entity, which the base
	/// receives through base(entity).
	/// </summary>
	public sealed class TitleAlignmentWizardStep : AlignmentWizardStep
	{
		public TitleAlignmentWizardStep(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{
		}

		public override String Title
		{
			get { return "Select the alignment for title"; }
		}

		/// <summary>
		/// Returns the bindable field rather than its current value, so the base step works
		/// directly against the settings' TitleAlignment.
		/// </summary>
		protected override Binding.BindableField<Alignment> Alignment
		{
			get { return Entity.TitleAlignment; }
		}

		/// <summary>
		/// A new list is built on every get, so a caller that changes the returned list does not
		/// change what later callers receive.
		/// </summary>
		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What does the title alignment setting control?",
						"<p>The title alignment setting controls left, center or right justification of the title. This is applied to all pages.</p>")
				};
			}
		}
	}

	/// <summary>
	/// Font step for the website menus; the three field overrides must all come from the Menu
	/// group, or one step would mix settings from different parts of the site.
	/// </summary>
	public sealed class MenuFontWizardStep : FontWizardStep
	{
		public MenuFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override String Title
		{
			get { return "Select the settings for the menu"; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.MenuFont; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.MenuFontColor; }
		}

		protected override Binding.BindableField<Int32> FontSize
		{
			get { return Entity.MenuFontSize; }
		}

		/// <summary>
		/// Color.FromArgb with three arguments sets alpha to 255, so this fallback is always fully
		/// opaque.
		/// </summary>
		protected override Color DefaultColor
		{
			get { return Color.FromArgb(0xf6, 0xd0, 0xbb); }
		}

		/// <summary>
		/// Keeps the base font's size and style and swaps only the family, e.g. a 10pt bold base
		/// font gives 10pt bold Calibri.
		/// </summary>
		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What do the menu settings control?",
						"<p>The menu settings control the color, size and font for the website menus. " +
							"These settings affect all pages.</p>")
				};
			}
		}
	}

	/// <summary>
	/// Font step for the front page body text, bound to the FrontPageBodyText fields.
	/// </summary>
	public sealed class FrontPageTextFontWizardStep : FontWizardStep
	{
		public FrontPageTextFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override String Title
		{
			get { return "Select the settings for the front page body text"; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.FrontPageBodyTextFont; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.FrontPageBodyTextFontColor; }
		}

		protected override Binding.BindableField<Int32> FontSize
		{
			get { return Entity.FrontPageBodyTextFontSize; }
		}

		/// <summary>
		/// Uses the same RGB values as BodyTextFontWizardStep, so front page text and dog text
		/// start out matching.
		/// </summary>
		protected override Color DefaultColor
		{
			get { return Color.FromArgb(0x66, 0x5c, 0x48); }
		}

		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		/// <summary>
		/// The tip text is an HTML fragment in a &lt;p&gt; element, like the other tips in this
		/// file.
		/// </summary>
		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What do the front page body text settings control?",
						"<p>The front page body text settings control the color, size and font for the front page " +
							"body text but not the title, menus or links on the front page.  " +
							"These settings only affect the front page.</p>")
				};
			}
		}
	}

	/// <summary>
	/// Wizard whose first step edits the category page title font of the same settings object it
	/// was built with.
	/// </summary>
	public sealed class CategoryPageTitleFontWizard : FontWizard
	{
		public CategoryPageTitleFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		/// <summary>
		/// Creates a new step object on each call rather than reusing one, and passes the wizard's
		/// own Entity.
		/// </summary>
		public override IWizardStep GetFirstStep()
		{
			return new CategoryPageTitleFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Category Title"; }
		}
	}

	/// <summary>
	/// Same pattern as CategoryPageTitleFontWizard, but the first step it builds is
	/// SidebarFontWizardStep.
	/// </summary>
	public sealed class SidebarFontWizard : FontWizard
	{
		public SidebarFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new SidebarFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Sidebar Title"; }
		}
	}

	/// <summary>
	/// Builds a DogTitleFontWizardStep on the shared settings, under the label "Dog Title".
	/// </summary>
	public sealed class DogTitleFontWizard : FontWizard
	{
		public DogTitleFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new DogTitleFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Dog Title"; }
		}
	}

	/// <summary>
	/// Builds a DogLinkFontWizardStep under the label "Dog Page Links".
	/// </summary>
	public sealed class DogLinkFontWizard : FontWizard
	{
		public DogLinkFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new DogLinkFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Dog Page Links"; }
		}
	}

	/// <summary>
	/// Builds a FrontPageDogLinkFontWizardStep under the label "Front Page Links".
	/// </summary>
	public sealed class FrontPageDogLinkFontWizard : FontWizard
	{
		public FrontPageDogLinkFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new FrontPageDogLinkFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Front Page Links"; }
		}
	}

	/// <summary>
	/// Builds a PedigreePageDogLinkFontWizardStep under the label "Pedigree Page".
	/// </summary>
	public sealed class PedigreePageDogLinkFontWizard : FontWizard
	{
		public PedigreePageDogLinkFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new PedigreePageDogLinkFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "Pedigree Page"; }
		}
	}

	/// <summary>
	/// The Journal wizards from here on are labelled "News", so their class names and their labels
	/// do not match.
	/// </summary>
	public sealed class JournalTitleFontWizard : FontWizard
	{
		public JournalTitleFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new JournalTitleFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "News Title"; }
		}
	}

	public sealed class JournalDateFontWizard : FontWizard
	{
		public JournalDateFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new JournalDateFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "News Date"; }
		}
	}

	public sealed class JournalEntryFontWizard : FontWizard
	{
		public JournalEntryFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new JournalEntryFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "News Text"; }
		}
	}

	public sealed class JournalLinkFontWizard : FontWizard
	{
		public JournalLinkFontWizard(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override IWizardStep GetFirstStep()
		{
			return new JournalLinkFontWizardStep(Entity);
		}

		public override String OutlineText
		{
			get { return "News Links"; }
		}
	}

	/// <summary>
	/// The title and tips call this "dog text", but the step is bound to the BodyText fields of the
	/// settings.
	/// </summary>
	public sealed class BodyTextFontWizardStep : FontWizardStep
	{
		public BodyTextFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
			: base(entity)
		{ }

		public override String Title
		{
			get { return "Select the settings for the dog text"; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.BodyTextFont; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.BodyTextFontColor; }
		}

		protected override Binding.BindableField<Int32> FontSize
		{
			get { return Entity.BodyTextFontSize; }
		}

		protected override Color DefaultColor
		{
			get { return Color.FromArgb(0x66, 0x5c, 0x48); }
		}

		/// <summary>
		/// Same rule as the other font steps: size and style come from baseFont, and the family is
		/// always Calibri.
		/// </summary>
		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		/// <summary>
		/// Returns two tips in a fixed order, so the definition of dog text comes before what its
		/// settings control.
		/// </summary>
		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What is the dog text?",
						"<p>The dog text is the dog's description that is shown on the dog's page, excluding any links.</p>"),
					new Tip(
						"What do the dog text settings control?",
						"<p>The dog text settings control the dog text color, size and font, but not the links, menus and titles. " +
							"These settings only affect the dog page.</p>")
				};
			}
		}
	}

	/// <summary>
	/// Puts one creator method for each page or wizard handler in a single contract, so callers get
	/// handlers without naming the concrete types.
	/// </summary>
	public interface IWizardFactory
	{
		IPageHandler CreateStartPageWizardHandler();
		IPageHandler CreateDogWizardHandler();
		IPageHandler CreateCategoryListWizardHandler();
		IPageHandler CreateWebSiteSettingsWizardHandler();
		IPageHandler CreateWebSiteSettingsStartPictureWizardHandler();
		IPageHandler CreateWebSiteSettingsCategoryListWizardHandler();
		IPageHandler CreateWebSiteSettingsPedigreeWizardHandler();
		IPageHandler CreateWebSiteSettingsJournalWizardHandler();
		IPageHandler CreateKennelInformationWizardHandler();
		IPageHandler CreateNewsPageWizardHandler();
		/// <summary>
		/// Unlike the other members, this one is named as a click handler rather than a wizard
		/// handler.
		/// </summary>
		IPageHandler CreateNewsPageClickHandler();
		IPageHandler CreateLinksPageWizardHandler();
		IPageHandler CreateHistoryPageWizardHandler();
		IPageHandler CreatePedigreePageWizardHandler();
	}
}
