/*
 * Builds the shared body for font wizard steps: a font picker, a font colour picker and a size
 * picker, each bound to a field of the web-site settings entity that a subclass chooses.
 * FontWizardStep owns the layout and list behaviour. Subclasses such as TitleFontWizardStep only
 * supply the three bindable fields, a default colour and the font used to preview the Default
 * entry. The font combo box is owner-drawn: its measure and draw callbacks look up the enum value
 * at e.Index and render the item text in the matching typeface through GetFont.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    /// <summary>
    /// Subclasses pick which entity fields are edited. GetWizardBody reads each abstract member
    /// while building the body, and CreateDefaultFont is called on every measure or draw of the
    /// Default item.
    /// </summary>
    public abstract class FontWizardStep : EntityWizardStep<MultipleDogsPerPageTemplateWebSiteSettings> {
        protected abstract BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font { get; }
        protected abstract BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor { get; }
        protected abstract Color DefaultColor { get; }
        protected abstract BindableField<int> FontSize { get; }
        protected abstract Font CreateDefaultFont(Font baseFont);

        public FontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override WizardBody GetWizardBody() {
            var wizardBody = new FontWizardBody();

            // Sort order for the font list: Default always comes first, and the rest follow by
            // enum name, ignoring case under the invariant culture. For example, Verdana against
            // Arial compares "Verdana" with "Arial" and returns a positive value, so Arial sorts
            // first; Default against Georgia returns -1.
            var fontBindableComboBoxSettings =
                new BindableComboBoxSettings(
                    new EnumComboBoxList<MultipleDogsPerPageTemplateWebSiteSettings.Font>(false, delegate(MultipleDogsPerPageTemplateWebSiteSettings.Font x, MultipleDogsPerPageTemplateWebSiteSettings.Font y) {
                        var aIsDefault = (x == MultipleDogsPerPageTemplateWebSiteSettings.Font.Default);
                        var bIsDefault = (y == MultipleDogsPerPageTemplateWebSiteSettings.Font.Default);

                        if (aIsDefault && bIsDefault) return 0;
                        if (aIsDefault) return -1;
                        if (bIsDefault) return 1;

                        return String.Compare(x.ToString(), y.ToString(), StringComparison.InvariantCultureIgnoreCase);
                    }),
                    Font
                );

            // Sizes each list item to its text rendered in its own typeface, rounding up so the
            // text fits. A measured 13.2 by 57.6 gives an item height of 14 and a width of 58.
            fontBindableComboBoxSettings.MeasureItem = delegate(MeasureItemEventArgs e, Font baseFont) {
                var font = (MultipleDogsPerPageTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;
                var size = e.Graphics.MeasureString(fontBindableComboBoxSettings.List[e.Index].Text, GetFont(baseFont, font));

                e.ItemHeight = (int)Math.Ceiling(size.Height);
                e.ItemWidth = (int)Math.Ceiling(size.Width);
            };

            // The background and focus rectangle are drawn around the text so that selection and
            // keyboard focus still show. The text itself uses the preview font and the system
            // control-text brush inside the item bounds.
            fontBindableComboBoxSettings.DrawItem = delegate(DrawItemEventArgs e, Font baseFont) {
                var font = (MultipleDogsPerPageTemplateWebSiteSettings.Font)fontBindableComboBoxSettings.List[e.Index].Value;

                e.DrawBackground();

                var currentFont = GetFont(baseFont, font);

                e.Graphics.DrawString(fontBindableComboBoxSettings.List[e.Index].Text, currentFont, SystemBrushes.ControlText, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));

                e.DrawFocusRectangle();
            };

            wizardBody.FontLabeledBindableComboBox.Bind
            (
                new LabeledBindableComboBoxSettings(
                    fontBindableComboBoxSettings
                )
            );

            wizardBody.FontColorLabeledBindableComboBox.Bind
            (
                new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings
                    (
                        FontColor,
                        DefaultColor
                    ))
            );

            // Sizes are offered as whole percentages from 50 to 200 in steps of 10. The int values
            // are what FontSize stores, and the strings at the same index are what the list shows,
            // so both arrays must keep the same length and order.
            var normalPercentages = new object[] { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };

            var fontSizeBindableComboBoxSettings =
                new BindableComboBoxSettings(
                    new FixedComboBoxList(normalPercentages, new[] { "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%", "160%", "170%", "180%", "190%", "200%" }),
                    FontSize
                );

            wizardBody.FontSizeLabeledBindableComboBox.Bind
            (
                new LabeledBindableComboBoxSettings(
                    fontSizeBindableComboBoxSettings
                )
            );

            return wizardBody;
        }

        static Font GetFont(Font baseFont, int size) { return new Font(baseFont.FontFamily, size); }

        /// <summary>
        /// Maps each enum value to a preview font that keeps the base font's size and style and
        /// changes only the family. Default is delegated to the subclass, and any value not listed
        /// yields null.
        /// </summary>
        Font GetFont(Font baseFont, MultipleDogsPerPageTemplateWebSiteSettings.Font fontEnum) {
            switch (fontEnum) {
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Default: return CreateDefaultFont(baseFont);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Arial: return new Font("Arial", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.CourierNew: return new Font("Courier New", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.LucidaGrande: return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Georgia: return new Font("Georgia", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.TimesNewRoman: return new Font("Times New Roman", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.TrebuchetMS: return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Verdana: return new Font("Verdana", baseFont.Size, baseFont.Style);
                default: return null;
            }
        }
    }

    public sealed class TitleFontWizardStep : FontWizardStep {
        public TitleFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title { get { return "Select the settings for the title"; } }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font { get { return Entity.TitleFont; } }
        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor { get { return Entity.TitleFontColor; } }
        protected override BindableField<int> FontSize { get { return Entity.TitleFontSize; } }
        protected override Color DefaultColor { get { return Color.FromArgb(124, 138, 137); } }
        /// <summary>
        /// The Default entry previews as Helvetica at the base size and style.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont) { return new Font("Helvetica", baseFont.Size, baseFont.Style); }


        public override System.Collections.Generic.List<Tip> Tips { get { return new System.Collections.Generic.List<Tip>(new Tip[] { new Tip("What do the title settings control?", "<p>The title settings control the color, size and font for the website title (kennel name). The title color also affects the selected menu's color. These settings affect all pages.</p>") }); } }
    }
}
