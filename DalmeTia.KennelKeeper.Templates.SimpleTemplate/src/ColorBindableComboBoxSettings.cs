/*
 * Configures a bindable combo box that offers SimpleTemplateWebSiteSettings.Color values in a
 * hand-built order and owner-draws each entry as a small color swatch followed by its text. The
 * constructor gives the base class an enum list whose comparison delegate looks each color up in
 * the lazily built static _colorSortPositions dictionary. It also replaces the base DrawItem
 * delegate with one that closes over defaultColor. When drawing, GetColor maps the Default value
 * to that captured color and casts every other value straight to System.Drawing.KnownColor, so a
 * swatch only shows the named color if the enum's numbers match KnownColor's.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    /// <summary>
    /// Adds ordering and swatch drawing on top of BindableComboBoxSettings; the list and the bound
    /// field are passed to the base class and kept there.
    /// </summary>
    public class ColorBindableComboBoxSettings : BindableComboBoxSettings
    {
        /// <summary>
        /// Lists every colour in sort position order, bound to value; Default is drawn in
        /// defaultColor.
        /// </summary>
        public ColorBindableComboBoxSettings(BindableField<SimpleTemplateWebSiteSettings.Color> value, System.Drawing.Color defaultColor)
            : base(new EnumComboBoxList<SimpleTemplateWebSiteSettings.Color>(false,
                delegate(SimpleTemplateWebSiteSettings.Color x, SimpleTemplateWebSiteSettings.Color y)
                {
                    // Ordering follows table position, not enum value: Default (1) sorts before
                    // Black (2), which sorts before White (3). Any color that reaches this
                    // comparison must be in the table, because the lookup behind
                    // GetColorSortPosition has no fallback and throws KeyNotFoundException during
                    // the sort.
                    return GetColorSortPosition(x).CompareTo(GetColorSortPosition(y));
                }), value)
        {
            // The base delegate receives only the event args and a font, so a closure is needed to
            // carry this instance's defaultColor into the instance DrawItem method.
            base.DrawItem = delegate(DrawItemEventArgs e, System.Drawing.Font baseFont)
            {
                DrawItem(e, baseFont, defaultColor);
            };
        }

        /// <summary>
        /// Turns an enum value into the color painted in its swatch.
        /// </summary>
        private static System.Drawing.Color GetColor(SimpleTemplateWebSiteSettings.Color colorEnum, System.Drawing.Color defaultColor)
        {
            // Default has no fixed color of its own; it stands for whatever defaultColor the
            // settings object was constructed with.
            if (colorEnum == SimpleTemplateWebSiteSettings.Color.Default)
            {
                return defaultColor;
            
            }

            // The cast does no checking, so the swatch shows whichever KnownColor has the same
            // underlying number as the enum value.
            return System.Drawing.Color.FromKnownColor((System.Drawing.KnownColor)colorEnum);
        }

        /// <summary>
        /// Maps each color to its list position. It is built once on first use and shared by every
        /// instance; positions start at 1 and follow the order of the Add calls below.
        /// </summary>
        private static Dictionary<SimpleTemplateWebSiteSettings.Color, int> _colorSortPositions;
        private static int GetColorSortPosition(SimpleTemplateWebSiteSettings.Color colorEnum)
        {
            // The table is filled in one pass the first time any comparison runs and is not
            // changed afterwards, so later calls do only the dictionary lookup.
            if (_colorSortPositions == null)
            {
                // Do this as close to how it appears in color picker dialog as possible

                _colorSortPositions = new Dictionary<SimpleTemplateWebSiteSettings.Color,int>(130);
                // Default is added first and gets position 1, the lowest, so it heads the list
                // ahead of the black, white and gray run.
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Default);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Black);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.White);

                // Grays go from dark to light: DimGray is 4 and WhiteSmoke is 10.
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DimGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Gray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Silver);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Gainsboro);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.WhiteSmoke);

                // The red group runs from Maroon (11) to LightSalmon (26), mixing in pale tints
                // such as Snow and MistyRose.
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Maroon);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkRed);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Red);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Brown);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Firebrick);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.IndianRed);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Snow);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightCoral);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.RosyBrown);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MistyRose);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Salmon);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Tomato);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkSalmon);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Coral);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.OrangeRed);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightSalmon);

                // The brown and orange group starts at Sienna (27) and ends at FloralWhite (47).
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Sienna);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SeaShell);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Chocolate);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SaddleBrown);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SandyBrown);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PeachPuff);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Peru);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Linen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Bisque);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkOrange);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.BurlyWood);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Tan);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.AntiqueWhite);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.NavajoWhite);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.BlanchedAlmond);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PapayaWhip);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Moccasin);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Orange);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Wheat);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.OldLace);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.FloralWhite);

                // The gold, khaki and yellow group runs from DarkGoldenrod (48) to Ivory (61).
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkGoldenrod);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Goldenrod);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Cornsilk);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Gold);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Khaki);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LemonChiffon);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PaleGoldenrod);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkKhaki);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Beige);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightGoldenrodYellow);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Olive);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Yellow);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightYellow);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Ivory);

                // The yellow-green to green group runs from OliveDrab (62) to Honeydew (76).
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.OliveDrab);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.YellowGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkOliveGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.GreenYellow);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Chartreuse);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LawnGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkSeaGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.ForestGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LimeGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PaleGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Green);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Lime);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Honeydew);

                // The sea green, aqua and cyan group runs from SeaGreen (77) to Azure (94).
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SeaGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumSeaGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SpringGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MintCream);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumSpringGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumAquamarine);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Aquamarine);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Turquoise);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightSeaGreen);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumTurquoise);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkSlateGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PaleTurquoise);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Teal);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkCyan);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Cyan);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Aqua);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightCyan);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Azure);

                // The blue group runs from DarkTurquoise (95) to GhostWhite (116), mixing grayish
                // blues such as SlateGray among the pure blues.
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkTurquoise);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.CadetBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PowderBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DeepSkyBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SkyBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightSkyBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SteelBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.AliceBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DodgerBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SlateGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightSlateGray);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightSteelBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.CornflowerBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.RoyalBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MidnightBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Lavender);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Navy);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Blue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.GhostWhite);

                // The violet and purple group runs from SlateBlue (117) to MediumVioletRed (134).
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.SlateBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkSlateBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumSlateBlue);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumPurple);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.BlueViolet);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Indigo);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkOrchid);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkViolet);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumOrchid);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Thistle);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Plum);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Violet);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Purple);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DarkMagenta);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Fuchsia);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Magenta);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Orchid);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.MediumVioletRed);

                // Pinks close the list, from DeepPink (135) to LightPink (141), the highest
                // position.
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.DeepPink);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.HotPink);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LavenderBlush);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.PaleVioletRed);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Crimson);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.Pink);
                AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color.LightPink);
            }

            // A value missing from the table throws KeyNotFoundException here, because the indexer
            // is used rather than TryGetValue.
            return _colorSortPositions[colorEnum];
        }

        /// <summary>
        /// Each color's position is the count before adding plus one: the first color gets 1, the
        /// second 2, and so on. Dictionary.Add throws ArgumentException on a repeated key, so each
        /// color may appear only once in the table.
        /// </summary>
        private static void AddColorToColorSortPositions(SimpleTemplateWebSiteSettings.Color colorEnum)
        {
            _colorSortPositions.Add(colorEnum, _colorSortPositions.Count + 1);
        }

        /// <summary>
        /// Owner-draw handler for one row. It paints the background, then a 12×8 swatch with a
        /// ControlText outline, then the entry's text to the right of the swatch, then the focus
        /// cue.
        /// </summary>
        private void DrawItem(DrawItemEventArgs e, System.Drawing.Font baseFont, System.Drawing.Color defaultColor)
        {
            // e.Index picks the list entry, and its Value holds the enum as an object, so it is
            // cast back before GetColor can use it.
            SimpleTemplateWebSiteSettings.Color enumColor = (SimpleTemplateWebSiteSettings.Color)this.List[e.Index].Value;

            // The background is painted first so that the swatch and the text drawn afterwards
            // appear on top of it.
            e.DrawBackground();

            // The swatch sits 2 px in from the row's top-left corner. For a row whose bounds start
            // at (0, 20), it covers x 2–14 and y 22–30.
            System.Drawing.RectangleF square = new System.Drawing.RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, 12, 8);
            // An integer copy of the same rectangle is used for DrawRectangle, which outlines one
            // pixel beyond width and height. The border's right and bottom edges therefore land
            // just outside the fill, while its left and top edges overlap the fill's first column
            // and row.
            System.Drawing.Rectangle box = new System.Drawing.Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 12, 8);

            // The fill color comes from GetColor, so the Default row shows the captured
            // defaultColor rather than a fixed color.
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(GetColor(enumColor, defaultColor)), square);
            e.Graphics.DrawRectangle(System.Drawing.SystemPens.ControlText, box);

            // The text starts 16 px from the row's left edge, 2 px past the swatch's right border
            // at 14. It is drawn in the passed base font and in ControlText whatever the row's
            // selection state.
            e.Graphics.DrawString(this.List[e.Index].Text, baseFont, System.Drawing.SystemBrushes.ControlText,
                new System.Drawing.RectangleF(e.Bounds.X + 16, e.Bounds.Y, e.Bounds.Width - 16, e.Bounds.Height));
            // This comes last so the focus rectangle is drawn over the row; DrawFocusRectangle
            // paints only when the item state includes focus.
            e.DrawFocusRectangle();
        }
    }
}
