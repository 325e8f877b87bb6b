/*
 * Supplies the combo box settings for a colour field: the choices come from an EnumComboBoxList
 * sorted with CompareColors, and each item is drawn by hand as a filled swatch followed by its
 * text. Sorting runs from CompareColors through GetColorSortPosition, which fills a static
 * colour-to-position map on its first call by calling AddColorToColorSortPositions once per
 * colour, so the order of those calls is the display order. Drawing asks GetColor for each swatch
 * colour, and GetColor puts the caller's defaultColor in place of Default. Every instance shares
 * that map, but each instance keeps its own defaultColor, captured by the drawing delegate.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    /// <summary>
    /// Combo box settings for the colour fields. Colours are shown in the fixed order built below,
    /// not in enum value order.
    /// </summary>
    public class ColorBindableComboBoxSettings : BindableComboBoxSettings
    {
        /// <summary>
        /// Maps each colour to its 1-based place in the list. It is built on the first lookup and
        /// then kept for the life of the process.
        /// </summary>
        private static Dictionary<MultipleDogsPerPageTemplateWebSiteSettings.Color, int> _colorSortPositions;

        /// <summary>
        /// Lists the colours in their sort order, each drawn as a swatch before its name; the
        /// Default entry shows defaultColor.
        /// </summary>
        public ColorBindableComboBoxSettings(
            DalmeTia.KennelKeeper.Binding.BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> value,
            Color defaultColor)
            : base(new EnumComboBoxList<MultipleDogsPerPageTemplateWebSiteSettings.Color>(false, CompareColors), value)
        {
            // The delegate replaces the combo box's normal item drawing. It captures the
            // constructor's defaultColor, so two instances built with different defaults draw
            // their Default swatch differently while sharing one sort map.
            DrawItem = delegate(DrawItemEventArgs e, Font baseFont)
            {
                // List is the sorted EnumComboBoxList, so e.Index counts items in display order,
                // not in enum order. The stored Value is cast back to the colour enum before it is
                // passed to GetColor.
                var colorEnum = (MultipleDogsPerPageTemplateWebSiteSettings.Color)List[e.Index].Value;
                // The background is painted first so that a selected item gets its highlight
                // behind the swatch and text. Painting it later would cover what was drawn before
                // it.
                e.DrawBackground();
                // The swatch is inset 2 pixels from the item's left and top edges, is twice as
                // wide as the item is tall, and is 4 pixels shorter than the item. For a 16-pixel
                // item at (0,0), that gives x=2, y=2, width 32, height 12.
                var swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 2 * e.Bounds.Height, e.Bounds.Height - 4);
                // A new brush is made for each item because its colour depends on the item, and
                // the using block disposes it right after the fill.
                using (var brush = new SolidBrush(GetColor(colorEnum, defaultColor)))
                {
                    // Only the swatch rectangle is filled, so the rest of the item keeps the
                    // background painted above.
                    e.Graphics.FillRectangle(brush, swatch);
                }
                // The outline is drawn after the fill so that it stays on top. A system pen is
                // used because SystemPens values are shared objects that are not created or
                // disposed here, and the outline keeps a pale swatch such as White or Snow visible
                // against a light background.
                e.Graphics.DrawRectangle(SystemPens.ControlText, swatch);
                // The text starts 4 pixels right of the swatch and is aligned with the item's top
                // edge. In the 16-pixel example, swatch.Right is 2+32=34, so the text starts at
                // x=38. It is drawn in the font the caller passes in.
                e.Graphics.DrawString(List[e.Index].Text, baseFont, SystemBrushes.ControlText, swatch.Right + 4, e.Bounds.Y);
                // The focus cue is drawn last so that it frames the finished item. It only appears
                // when the event arguments mark the item as focused.
                e.DrawFocusRectangle();
            };
        }

        /// <summary>
        /// Default has no colour of its own, so the caller supplies one, such as a font step's
        /// DefaultColor.
        /// </summary>
        private static Color GetColor(
                MultipleDogsPerPageTemplateWebSiteSettings.Color colorEnum, 
                Color defaultColor)
        {
            // Default is checked before the cast because it has no colour of its own. Every other
            // value is cast by number to KnownColor, so each enum value must equal the number of
            // the KnownColor it should show. For Red, the swatch is
            // Color.FromKnownColor((KnownColor)(int)Red).
            if (colorEnum == MultipleDogsPerPageTemplateWebSiteSettings.Color.Default)
                return defaultColor;
            else
                return Color.FromKnownColor(
                    (KnownColor)((int)colorEnum));
        }

        /// <summary>
        /// Returns the list position of a colour. Default is 1, Black is 2, White is 3, and so on
        /// in the order added below.
        /// </summary>
        private static int GetColorSortPosition(
            MultipleDogsPerPageTemplateWebSiteSettings.Color colorEnum)
        {
            // Filled only when the map is still null. The order of the calls below is the display
            // order, so reordering them reorders the list.
            if (ColorBindableComboBoxSettings._colorSortPositions == null)
            {
                // An initial capacity of 130 only sizes the storage ahead of time and does not
                // limit the count. It is enough for the entries added below.
                ColorBindableComboBoxSettings._colorSortPositions =
                    new Dictionary<MultipleDogsPerPageTemplateWebSiteSettings.Color, int>(130);
                // Default is added first so it always sorts to the top, ahead of every named
                // colour.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Default);
                // Neutral colours follow: black, white, then grays from dark to light.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Black);
                // White takes position 3, just after Black at 2. CompareColors(Black, White) is
                // therefore 2.CompareTo(3), which is negative, and Black is listed first.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.White);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DimGray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Gray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkGray);
                // Silver sits at 7, between DarkGray at 6 and LightGray at 8. A position depends
                // only on where this call stands in the sequence, not on the colour's name or enum
                // value.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Silver);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightGray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Gainsboro);
                // WhiteSmoke ends the neutral block at 10, and the following call for Maroon gets
                // 11. Inserting a new call between these two would move Maroon to 12 and push
                // every later colour up by one.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.WhiteSmoke);
                // After the neutrals the list runs roughly through the hues: reds, oranges,
                // yellows, greens, cyans, blues, purples, then pinks. Pale tints are placed beside
                // their nearest hue.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Maroon);
                // DarkRed gets 12 and Red gets 13. CompareColors(Red, DarkRed) is
                // 13.CompareTo(12), which is positive, so Red is listed after DarkRed.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkRed);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Red);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Brown);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Firebrick);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.IndianRed);
                // Snow lands at 17, inside the red run and away from the whites at 3 to 10.
                // Placement follows the call order, not any grouping by name.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Snow);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightCoral);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.RosyBrown);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MistyRose);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Salmon);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Tomato);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkSalmon);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Coral);
                // OrangeRed is 25. The orange run then continues through DarkOrange at 36 and on
                // to Orange at 44.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.OrangeRed);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightSalmon);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Sienna);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SeaShell);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Chocolate);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SaddleBrown);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SandyBrown);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PeachPuff);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Peru);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Linen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Bisque);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkOrange);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.BurlyWood);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Tan);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.AntiqueWhite);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.NavajoWhite);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.BlanchedAlmond);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PapayaWhip);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Moccasin);
                // Orange, at 44, comes well after DarkOrange at 36, because pale tints such as
                // NavajoWhite at 40 and Moccasin at 43 were added between them.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Orange);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Wheat);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.OldLace);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.FloralWhite);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkGoldenrod);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Goldenrod);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Cornsilk);
                // Gold takes 51, two places after Goldenrod at 49, with Cornsilk at 50 between
                // them.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Gold);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Khaki);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LemonChiffon);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PaleGoldenrod);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkKhaki);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Beige);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightGoldenrodYellow);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Olive);
                // Yellow is 59, between Olive at 58 and LightYellow at 60. CompareColors(Yellow,
                // Red) gives 59.CompareTo(13), a positive result, so Yellow is listed below Red.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Yellow);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightYellow);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Ivory);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.OliveDrab);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.YellowGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkOliveGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.GreenYellow);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Chartreuse);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LawnGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkSeaGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.ForestGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LimeGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PaleGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkGreen);
                // Green is 74 and Lime is 75. Each has its own key, so each gets its own place in
                // the list.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Green);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Lime);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Honeydew);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SeaGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumSeaGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SpringGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MintCream);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumSpringGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumAquamarine);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Aquamarine);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Turquoise);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightSeaGreen);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumTurquoise);
                // DarkSlateGray is 87, among the cyans, so this gray sorts far from Gray at 5 in
                // the neutral block.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkSlateGray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PaleTurquoise);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Teal);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkCyan);
                // Cyan gets 91 and Aqua gets 92. This works only while the two names have
                // different numeric values in the enum, because Add treats equal values as the
                // same key.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Cyan);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Aqua);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightCyan);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Azure);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkTurquoise);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.CadetBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PowderBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightBlue);
                // DeepSkyBlue is 99, and SkyBlue after it takes 100.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DeepSkyBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SkyBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightSkyBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SteelBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.AliceBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DodgerBlue);
                // SlateGray (105) and LightSlateGray (106) are placed with the blues, like
                // DarkSlateGray earlier.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SlateGray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightSlateGray);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightSteelBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.CornflowerBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.RoyalBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MidnightBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Lavender);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Navy);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumBlue);
                // Blue takes 115. Comparing Red (13) with Blue (115) is negative, so every red
                // listed earlier comes before it.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Blue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.GhostWhite);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.SlateBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkSlateBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumSlateBlue);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumPurple);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.BlueViolet);
                // Indigo is 122, between BlueViolet at 121 and DarkOrchid at 123.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Indigo);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkOrchid);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkViolet);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumOrchid);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Thistle);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Plum);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Violet);
                // Purple is 129, right after Violet at 128.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Purple);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DarkMagenta);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Fuchsia);
                // Magenta is 132, right after Fuchsia at 131. As with Cyan and Aqua, the two must
                // be different enum values, or the second Add sees a duplicate key.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Magenta);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Orchid);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.MediumVioletRed);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.DeepPink);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.HotPink);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LavenderBlush);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.PaleVioletRed);
                // Crimson takes 139, among the pinks and not beside Red at 13.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Crimson);
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.Pink);
                // LightPink is the last call, so it gets 141, the highest position, and is always
                // the last item in the list.
                AddColorToColorSortPositions(MultipleDogsPerPageTemplateWebSiteSettings.Color.LightPink);
            }
            // Every colour that can be compared must be listed above. The dictionary indexer
            // throws KeyNotFoundException for any colour that is missing.
            return ColorBindableComboBoxSettings._colorSortPositions[colorEnum];
        }

        /// <summary>
        /// A position is the current count plus one, so positions run from 1 with no gaps. For
        /// example, the 5th colour added gets 5.
        /// </summary>
        private static void AddColorToColorSortPositions(
            MultipleDogsPerPageTemplateWebSiteSettings.Color colorEnum)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so listing a colour
            // twice fails on the first lookup.
            ColorBindableComboBoxSettings._colorSortPositions.Add(
                 colorEnum,
                 ColorBindableComboBoxSettings._colorSortPositions.Count + 1);
        }

        /// <summary>
        /// Comparison for sorting colours by list position. It returns a negative number, zero or a
        /// positive number, as Comparison&lt;T&gt; expects.
        /// </summary>
        private static int CompareColors(
            MultipleDogsPerPageTemplateWebSiteSettings.Color x,
            MultipleDogsPerPageTemplateWebSiteSettings.Color y)
        {
            // Both lookups may trigger building the map. After the first call they only read from
            // it.
            return GetColorSortPosition(x).CompareTo(GetColorSortPosition(y));
        }
    }
}
