/*
 * Builds the font settings page shared by the font steps: a font family list, a color picker and a
 * size list, each bound to a settings field the subclass provides. The font list is owner-drawn,
 * so each entry is measured and drawn in its own typeface. The Default entry uses the subclass's
 * CreateDefaultFont. Subclasses therefore decide only which fields are edited and what the
 * defaults are, as the front page text step below does.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public abstract class FontWizardStep : EntityWizardStep<SimpleTemplateWebSiteSettings>
	{

		/// <summary>
		/// Subclasses return the entity fields this page edits, plus a default color and the
		/// preview font for the Default entry; GetWizardBody reads each of them.
		/// </summary>
		protected abstract BindableField<SimpleTemplateWebSiteSettings.Font> Font { get; }
		protected abstract BindableField<SimpleTemplateWebSiteSettings.Color> FontColor { get; }
		protected abstract System.Drawing.Color DefaultColor { get; }
		protected abstract BindableField<int> FontSize { get; }
		protected abstract System.Drawing.Font CreateDefaultFont(System.Drawing.Font baseFont);

		public FontWizardStep(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override WizardBody GetWizardBody()
		{

			FontWizardBody body = new FontWizardBody();

			// The comparer puts Default before every other value and sorts the rest by enum name,
			// ignoring case. Comparing Default with Arial gives -1; comparing Arial with
			// CourierNew compares "Arial" with "CourierNew" and gives a negative result.
			BindableComboBoxSettings fontBindableComboBoxSettings = new BindableComboBoxSettings(new EnumComboBoxList<SimpleTemplateWebSiteSettings.Font>(false,
					delegate(SimpleTemplateWebSiteSettings.Font x, SimpleTemplateWebSiteSettings.Font y)
					{
						bool xIsDefault = x == SimpleTemplateWebSiteSettings.Font.Default;
						bool yIsDefault = y == SimpleTemplateWebSiteSettings.Font.Default;

						if (xIsDefault && yIsDefault)
							return 0;
						else if (xIsDefault)
							return -1;
						else if (yIsDefault)
							return 1;
						else
							return String.Compare(x.ToString(), y.ToString(), StringComparison.InvariantCultureIgnoreCase);
					}),
					Font);

			// Rows are sized in the typeface they stand for, with height and width rounded up; a
			// measured height of 14.2 becomes 15, so taller faces get taller rows.
			fontBindableComboBoxSettings.MeasureItem = delegate(System.Windows.Forms.MeasureItemEventArgs e, System.Drawing.Font baseFont)
			{
				// e.Index picks the entry from the list held by the settings object, and its Value
				// is cast back to the font enum.
				SimpleTemplateWebSiteSettings.Font fontEnum = (SimpleTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;

				System.Drawing.SizeF stringSizeF = e.Graphics.MeasureString(fontBindableComboBoxSettings.List[e.Index].Text, GetFont(baseFont, fontEnum));
				e.ItemHeight = (int)Math.Ceiling(stringSizeF.Height);
				e.ItemWidth = (int)Math.Ceiling(stringSizeF.Width);
			};

			// Draws each entry's text in its own typeface inside the full item bounds, between the
			// standard background and focus rectangle calls.
			fontBindableComboBoxSettings.DrawItem = delegate(System.Windows.Forms.DrawItemEventArgs e, System.Drawing.Font baseFont)
			{
				SimpleTemplateWebSiteSettings.Font fontEnum = (SimpleTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;

				e.DrawBackground();
				System.Drawing.Font font = GetFont(baseFont, fontEnum);
				e.Graphics.DrawString(fontBindableComboBoxSettings.List[e.Index].Text, font,
				System.Drawing.SystemBrushes.ControlText, new System.Drawing.RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
				e.DrawFocusRectangle();
			};

			body.FontLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
				fontBindableComboBoxSettings));


			body.FontColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
				new ColorBindableComboBoxSettings(
					FontColor,
			DefaultColor)));

			// Values and labels line up by index, from 50 to 200 in steps of 10, so picking "120%"
			// stores the int 120 in FontSize.
			object[] fontSizeValueList = new object[] { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };
			string[] fontSizeDisplayList = new string[] { "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%", "160%", "170%", "180%", "190%", "200%" };
			BindableComboBoxSettings fontSizeBindableComboBoxSettings = new BindableComboBoxSettings(new FixedComboBoxList(fontSizeValueList, fontSizeDisplayList), FontSize);

			body.FontSizeLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
				fontSizeBindableComboBoxSettings));

			return body;
		}

		private static Font GetFont(System.Drawing.Font baseFont, int size)
		{
			return new System.Drawing.Font(baseFont.FontFamily, size);
		}

		/// <summary>
		/// Default defers to the subclass. Each named family keeps the base font's size and style,
		/// so rows differ only in typeface.
		/// </summary>
		private System.Drawing.Font GetFont(System.Drawing.Font baseFont, SimpleTemplateWebSiteSettings.Font fontEnum)
		{
			switch (fontEnum)
			{
				case SimpleTemplateWebSiteSettings.Font.Default:
					return CreateDefaultFont(baseFont);

				case SimpleTemplateWebSiteSettings.Font.Arial:
					return new System.Drawing.Font("Arial", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.CourierNew:
					return new System.Drawing.Font("Courier New", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.Georgia:
					return new System.Drawing.Font("Georgia", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.LucidaGrande:
					return new System.Drawing.Font("Lucida Grande", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.TimesNewRoman:
					return new System.Drawing.Font("Times New Roman", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.TrebuchetMS:
					return new System.Drawing.Font("Trebuchet MS", baseFont.Size, baseFont.Style);

				case SimpleTemplateWebSiteSettings.Font.Verdana:
					return new System.Drawing.Font("Verdana", baseFont.Size, baseFont.Style);
			}
			return null;
		}
	}

	/// <summary>
	/// Edits the entity's front page text fields and uses Verdana as the Default preview font.
	/// </summary>
	public sealed class FrontPageTextFontWizardStep : FontWizardStep
	{
		public FrontPageTextFontWizardStep(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}


		public override string Title
		{
			get
			{
				return "Select the settings for the front page text";
			}
		}

		protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
		{
			get
			{
				return Entity.FrontPageTextFont;
			}
		}

		protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
		{
			get
			{
				return Entity.FrontPageTextFontColor;
			}
		}

		protected override BindableField<int> FontSize
		{
			get
			{
				return Entity.FrontPageTextFontSize;
			}
		}

		protected override System.Drawing.Color DefaultColor
		{
			get
			{
				return System.Drawing.Color.FromArgb(87, 84, 71);
			}
		}

		protected override System.Drawing.Font CreateDefaultFont(System.Drawing.Font baseFont)
		{
			return new System.Drawing.Font("Verdana", baseFont.Size, baseFont.Style);
		}

		public override System.Collections.Generic.List<Tip> Tips
		{
			get
			{
				return new System.Collections.Generic.List<Tip>(new Tip[]{
				new Tip("What do the front page body text settings control?",
				@"<p>The front page body text settings control the color, size and font for the front page body text but not the title, menus or links on the front page.  These settings only affect the front page.</p>")});
			}
		}

	}
}
