/*
 * A base wizard step for one kind of site text builds a page with three bound combo boxes: font
 * face, colour and size. Subclasses supply the settings fields and defaults through the abstract
 * members, and GetWizardBody reads them while binding each box. The font list sorts "Default"
 * first and previews every entry in its own face through GetFont. The size list stores percentages
 * and shows matching labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Shared step for one kind of text on the site: picks font, colour and size. Subclasses supply
	/// which settings fields to bind and the defaults to show.
	/// </summary>
	public abstract class FontWizardStep : EntityWizardStep<MenuBasedCategorizationWebSiteSettings>
	{
		/// <summary>
		/// Each subclass returns the settings fields its text area uses; GetWizardBody binds them
		/// to the boxes anew on every call.
		/// </summary>
		protected abstract BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font { get; }
		protected abstract BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor { get; }
		/// <summary>
		/// Passed to the colour list together with the FontColor field.
		/// </summary>
		protected abstract Color DefaultColor { get; }
		protected abstract BindableField<int> FontSize { get; }
		/// <summary>
		/// Used to preview the "Default" entry in the font list.
		/// </summary>
		protected abstract Font CreateDefaultFont(Font baseFont);

		public FontWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override WizardBody GetWizardBody()
		{
			// A new body is made on each call, so the bindings below belong to this page only.
			FontWizardBody wizardBody = new FontWizardBody();

			// "Default" comes first, the other fonts follow by name.
			BindableComboBoxSettings fontBindableComboBoxSettings = new BindableComboBoxSettings(
				new EnumComboBoxList<MenuBasedCategorizationWebSiteSettings.Font>(false,
					delegate(MenuBasedCategorizationWebSiteSettings.Font x, MenuBasedCategorizationWebSiteSettings.Font y)
					{
						bool xIsDefault = (x == MenuBasedCategorizationWebSiteSettings.Font.Default);
						bool yIsDefault = (y == MenuBasedCategorizationWebSiteSettings.Font.Default);
						// Worked order: Default against Arial gives -1 and Arial against Default
						// gives 1, so Default leads; two other fonts compare by enum name ignoring
						// case, so CourierNew (C) comes before Georgia (G).
						if (xIsDefault && yIsDefault) return 0;
						if (xIsDefault) return -1;
						if (yIsDefault) return 1;
						return String.Compare(x.ToString(), y.ToString(), StringComparison.InvariantCultureIgnoreCase);
					}),
				Font);

			// Each entry is measured and drawn in the face it names.
			fontBindableComboBoxSettings.MeasureItem = delegate(MeasureItemEventArgs e, Font baseFont)
			{
				// The list entry's Value holds the enum and its Text the label; measuring with the
				// font that DrawItem also uses keeps each row as large as the drawn text.
				MenuBasedCategorizationWebSiteSettings.Font font = (MenuBasedCategorizationWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;
				SizeF size = e.Graphics.MeasureString(fontBindableComboBoxSettings.List[e.Index].Text, GetFont(baseFont, font));
				// Rounded up, so a measured height of 14.2 gives a row of 15 and the text is not
				// clipped.
				e.ItemHeight = (int)Math.Ceiling(size.Height);
				e.ItemWidth = (int)Math.Ceiling(size.Width);
			};
			fontBindableComboBoxSettings.DrawItem = delegate(DrawItemEventArgs e, Font baseFont)
			{
				MenuBasedCategorizationWebSiteSettings.Font font = (MenuBasedCategorizationWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;
				// The background and focus rectangle are drawn around the text so the selected and
				// focused rows stay visible.
				e.DrawBackground();
				e.Graphics.DrawString(fontBindableComboBoxSettings.List[e.Index].Text, GetFont(baseFont, font), SystemBrushes.ControlText, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
				e.DrawFocusRectangle();
			};
			wizardBody.FontLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(fontBindableComboBoxSettings));

			wizardBody.FontColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings(FontColor, DefaultColor)));

			// Sizes are stored as percentages from 50 to 200; the labels match the values by
			// position.
			object[] normalPercentages = new object[] { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };
			// Values and labels pair by position: a stored 120 selects the eighth entry, shown as
			// "120%".
			BindableComboBoxSettings fontSizeBindableComboBoxSettings = new BindableComboBoxSettings(
				new FixedComboBoxList(normalPercentages, new string[] { "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%", "160%", "170%", "180%", "190%", "200%" }),
				FontSize);
			wizardBody.FontSizeLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(fontSizeBindableComboBoxSettings));

			return wizardBody;
		}

		/// <summary>
		/// Keeps the base font's size and style and changes only the family.
		/// </summary>
		Font GetFont(Font baseFont, MenuBasedCategorizationWebSiteSettings.Font fontEnum)
		{
			// Default defers to the subclass's CreateDefaultFont; each other listed value maps to
			// a family name given to a new Font.
			switch (fontEnum)
			{
				case MenuBasedCategorizationWebSiteSettings.Font.Default: return CreateDefaultFont(baseFont);
				case MenuBasedCategorizationWebSiteSettings.Font.Arial: return new Font("Arial", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.CourierNew: return new Font("Courier New", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.LucidaGrande: return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.Georgia: return new Font("Georgia", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.TimesNewRoman: return new Font("Times New Roman", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.TrebuchetMS: return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
				case MenuBasedCategorizationWebSiteSettings.Font.Verdana: return new Font("Verdana", baseFont.Size, baseFont.Style);
				// An enum value not listed above yields null.
				default: return null;
			}
		}
	}
}
