/*
 * Holds the wizard and step for the dog menu font, plus the border color wizard. Each wizard
 * passes its settings entity to a new first step. The step maps the font, color and size pickers
 * of FontWizardStep onto the dog menu fields of that entity and supplies the defaults used for the
 * Default choices.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public sealed class DogMenuFontWizard : FontWizard
	{
		public DogMenuFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new DogMenuFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Dog Menu";
			}
		}
	}

	public sealed class DogMenuFontWizardStep : FontWizardStep
	{
		public DogMenuFontWizardStep(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}


		public override string Title
		{
			get
			{
				return "Select the settings for the \"our dogs\" menu and selected dog in list color";
			}
		}

		/// <summary>
		/// These three properties point the shared font page at the dog menu fields; the base class
		/// reads them while building the page.
		/// </summary>
		protected override Binding.BindableField<SimpleTemplateWebSiteSettings.Font> Font
		{
			get
			{
				return Entity.DogMenuFont;
			}
		}

		protected override Binding.BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
		{
			get
			{
				return Entity.DogMenuFontColor;
			}
		}

		protected override Binding.BindableField<int> FontSize
		{
			get
			{
				return Entity.DogMenuFontSize;
			}
		}

		/// <summary>
		/// Handed to the color combo box as its default color.
		/// </summary>
		protected override System.Drawing.Color DefaultColor
		{
			get
			{
				return System.Drawing.Color.FromArgb(210, 112, 5);
			}
		}

		/// <summary>
		/// Called only when measuring or drawing the Default entry of the font list; it swaps the
		/// family but keeps the base font's size and style, so that row matches the others in size.
		/// </summary>
		protected override System.Drawing.Font CreateDefaultFont(System.Drawing.Font baseFont)
		{
			return new System.Drawing.Font("Georgia", baseFont.Size, baseFont.Style);
		}

		public override System.Collections.Generic.List<Tip> Tips
		{
			get
			{
				return new System.Collections.Generic.List<Tip>(new Tip[]{
				new Tip("What do the dog menu settings control?",
				@"<p>The dog menu settings control the color, size and font for the ""our dogs"" menu. The color also affects the selected dog in the ""our dogs"" list. These settings affect all pages.</p>"),
				new Tip("Why does the color also affect the selected dog in navigation list?",
				@"<p>The ""our dogs"" menu color affects the selected dog in navigation list for aesthetic purposes. The selected menu color is controlled by the Title color for aesthetic purposes. This is applied to all pages.</p>")});
			}
		}
	}

	/// <summary>
	/// Reuses the FontWizard base and starts at a border color step built on the same entity.
	/// </summary>
	public sealed class BorderColorWizard : FontWizard
	{
		public BorderColorWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new BorderColorWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Border";
			}
		}
	}
}
