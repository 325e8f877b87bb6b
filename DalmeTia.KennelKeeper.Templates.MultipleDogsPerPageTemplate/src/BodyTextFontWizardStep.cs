/*
 * Binds the shared font step to the dog text. Its overrides select the BodyTextFont,
 * BodyTextFontColor and BodyTextFontSize fields of the settings entity. They also supply black as
 * the default color and Georgia as the default family, plus the title and help tips for the step.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class BodyTextFontWizardStep : FontWizardStep
    {
		public BodyTextFontWizardStep (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override string Title
        {
			get
            {
				return "Select the settings for the dog text";
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
			get
            {
				return Entity.BodyTextFont;
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
			get
            {
				return Entity.BodyTextFontColor;
			}
		}

		protected override BindableField<int> FontSize
        {
			get
            {
				return Entity.BodyTextFontSize;
			}
		}

		protected override Color DefaultColor
        {
			get
            {
				return Color.FromArgb (0, 0, 0);
			}
		}

		/// <summary>
		/// Keeps the size and style of baseFont and replaces only the family, so a 10 point bold
		/// base font yields 10 point bold Georgia; a null baseFont throws when its Size is read.
		/// </summary>
		protected override Font CreateDefaultFont
            (Font baseFont)
        {
			return new Font ("Georgia", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
        {
			get
            {
				// Builds a fresh list on every read, so changes a caller makes to it do not carry
				// over to the next read.
				return new List<Tip>
                (
					new Tip[]
					{
						new Tip ("What is the dog text?",
						"<p>The dog text is the dog's description that is shown on the dog's page, excluding any links.</p>"),

						new Tip ("What do the dog text settings control?",
						"<p>The dog text settings control the dog text color, size and font, but not the links, menus and titles. These settings only affect the dog page.</p>")
					}
				);
			}
		}
    }
}
