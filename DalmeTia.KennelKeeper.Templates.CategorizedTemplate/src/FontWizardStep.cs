/*
 * Builds the font page shared by the font steps: a typeface combo box, a color combo box and a
 * size combo box. These are bound to the Font, FontColor and FontSize fields that each subclass
 * supplies. Typeface entries are sorted with Default first and the rest alphabetically. Each entry
 * is measured and drawn in the typeface it names, so the list previews the fonts. Subclasses also
 * choose the default color and the typeface that the Default entry displays.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public abstract class FontWizardStep : EntityWizardStep<CategorizedTemplateWebSiteSettings>
    {
        /// <summary>
        /// Subclasses return the entity fields to edit. GetWizardBody reads each of these once per
        /// call when it creates the bound settings.
        /// </summary>
        protected abstract BindableField<CategorizedTemplateWebSiteSettings.Font> Font { get; }

        protected abstract BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor { get; }

        protected abstract Color DefaultColor { get; }

        protected abstract BindableField<int> FontSize { get; }

        /// <summary>
        /// Receives the combo box font, so a subclass can keep its size and style and change only
        /// the family, as CategoryPageLinkFontWizardStep does.
        /// </summary>
        protected abstract Font CreateDefaultFont(Font baseFont);

        public FontWizardStep(CategorizedTemplateWebSiteSettings entity) : base(entity) { }


        public override WizardBody GetWizardBody()
        {
            FontWizardBody fontWizardBody = new FontWizardBody();

            // The comparer places Default ahead of every other value and orders the rest by enum
            // name, ignoring case. The result is Default, Arial, CourierNew, Georgia,
            // LucidaGrande, TimesNewRoman, TrebuchetMS, Verdana.
            BindableComboBoxSettings fontBindableComboBoxSettings = new BindableComboBoxSettings(new EnumComboBoxList<CategorizedTemplateWebSiteSettings.Font>(false, delegate(CategorizedTemplateWebSiteSettings.Font x, CategorizedTemplateWebSiteSettings.Font y)
            {
                bool isDefaultX = x == CategorizedTemplateWebSiteSettings.Font.Default;
                bool isDefaultY = y == CategorizedTemplateWebSiteSettings.Font.Default;

                if (isDefaultX && isDefaultY) return 0;
                if (isDefaultX) return -1;
                if (isDefaultY) return 1;

                return string.Compare(x.ToString(), y.ToString(), StringComparison.InvariantCultureIgnoreCase);
            }), Font);

            // Measures each entry's label in the typeface it names so the item fits that font.
            // Height and width are rounded up so the text is not cut off; for example, 14.2 by
            // 60.1 becomes 15 by 61.
            fontBindableComboBoxSettings.MeasureItem = delegate(MeasureItemEventArgs e, Font baseFont)
            {
                // The entry at e.Index is looked up in the settings' List, and its Value is cast
                // back to the font enum.
                CategorizedTemplateWebSiteSettings.Font thisFont = (CategorizedTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;

                SizeF stringAsSizeF = e.Graphics.MeasureString(fontBindableComboBoxSettings.List[e.Index].Text, GetFont(baseFont, thisFont));

                e.ItemHeight = (int)Math.Ceiling(stringAsSizeF.Height);
                e.ItemWidth = (int)Math.Ceiling(stringAsSizeF.Width);
            };
            
            fontBindableComboBoxSettings.DrawItem = delegate(DrawItemEventArgs e, Font baseFont)
            {
                CategorizedTemplateWebSiteSettings.Font thisFont = (CategorizedTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;

                // The event args draw the background before the text and the focus rectangle after
                // it, so selection and focus still show under owner drawing.
                e.DrawBackground();

                Font itemFont = GetFont(baseFont, thisFont);

                e.Graphics.DrawString(fontBindableComboBoxSettings.List[e.Index].Text, itemFont, SystemBrushes.ControlText, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                e.DrawFocusRectangle();
            };

            fontWizardBody.FontLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(fontBindableComboBoxSettings));

            fontWizardBody.FontColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings(this.FontColor, DefaultColor)));

            // Sizes are percentages, and the labels below line up by position with these values.
            // So 50 appears as "50%" and 200 as "200%", while the int itself is what FontSize
            // holds.
            object[] sizes = new object[] 
            {
                50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 
            };

            BindableComboBoxSettings fontSizeBindableComboBoxSettings = new BindableComboBoxSettings(
                new FixedComboBoxList(sizes, "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%", "160%", "170%", "180%", "190%", "200%"),
                FontSize);

            fontWizardBody.FontSizeLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(fontSizeBindableComboBoxSettings));

            return fontWizardBody;
        }

        /// <summary>
        /// Builds a font in the base font's family at the given point size and drops the base
        /// style.
        /// </summary>
        private static Font GetFont(Font baseFont, int size)
        {
            return new Font(baseFont.FontFamily, (float)size);
        }

        /// <summary>
        /// Maps each enum value to a named family and keeps the combo box font's size and style, so
        /// entries differ only by typeface. Default defers to the subclass's CreateDefaultFont, and
        /// any value not listed yields null.
        /// </summary>
        private Font GetFont(Font baseFont, CategorizedTemplateWebSiteSettings.Font fontEnum)
        {
            switch (fontEnum)
            {
                case CategorizedTemplateWebSiteSettings.Font.Default:
                    return CreateDefaultFont(baseFont);
                case CategorizedTemplateWebSiteSettings.Font.Arial:
                    return new Font("Arial", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.CourierNew:
                    return new Font("Courier New", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.LucidaGrande:
                    return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.TimesNewRoman:
                    return new Font("Times New Roman", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.TrebuchetMS:
                    return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.Verdana:
                    return new Font("Verdana", baseFont.Size, baseFont.Style);
                case CategorizedTemplateWebSiteSettings.Font.Georgia:
                    return new Font("Georgia", baseFont.Size, baseFont.Style);
                default:
                    return null;
            }
        }
    }
}
